/*
 * Converts a collection of payment batch entities to and from a wrapper holding a list of
 * PaymentBatchDTO items, and stores that wrapper as XML through the shared Serializer.
 * PaymentBatchDTO's own static methods convert each item, so this class only loops over the items
 * and keeps their source order.
 */
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	public class PaymentBatchDTOs
	{
		public PaymentBatchDTOs()
		{
			Items = new List<PaymentBatchDTO>();
		}

		public List<PaymentBatchDTO> Items { get; set; }

		/// <summary>
		/// An empty input gives a wrapper with an empty Items list; a null input throws as soon as
		/// the foreach starts.
		/// </summary>
		public static PaymentBatchDTOs GetDTOsFromDomainEntities(IEnumerable<PaymentBatch> PaymentBatchs)
		{	
			PaymentBatchDTOs DTOs = new PaymentBatchDTOs();
			PaymentBatchDTO DTO = null;
			
			foreach (PaymentBatch item in PaymentBatchs)
			{				
				DTO = PaymentBatchDTO.GetDTOFromDomainEntity(item);			
				DTOs.Items.Add(DTO);
			}

			return DTOs;
		}

		public static List<PaymentBatch> GetDomainEntitiesFromDTOs(PaymentBatchDTOs dtos)
		{
			List<PaymentBatch> PaymentBatchs = new List<PaymentBatch>();
			PaymentBatch PaymentBatch = null;

			foreach (PaymentBatchDTO dto in dtos.Items)
			{
				PaymentBatch = PaymentBatchDTO.GetDomainEntityFromDTO(dto);
				PaymentBatchs.Add(PaymentBatch);
			}

			return PaymentBatchs;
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
			// File.Move throws if the target already exists, so any old file is removed first; the
			// XML is fully written to the temp file before the target is touched.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tmp, file);
			System.IO.File.Delete(tmp);
		}

		public static PaymentBatchDTOs LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PaymentBatchDTOs>(xml);
		}

		public static PaymentBatchDTOs LoadXMLFromFile(string file)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PaymentBatchDTOs>(System.IO.File.ReadAllText(file));
		}
	}
}
