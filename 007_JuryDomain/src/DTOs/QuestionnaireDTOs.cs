/*
 * Wraps a list of questionnaire DTOs. It converts whole sets to and from domain entities by
 * calling the QuestionnaireDTO mappings on each element in order, and it saves or loads the set as
 * XML through the shared serializer. Saving writes to a temporary file first and then moves it
 * over the target.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	public class QuestionnaireDTOs
	{
		public QuestionnaireDTOs()
		{
			Items = new List<QuestionnaireDTO>();
		}
		public List<QuestionnaireDTO> Items { get; set; }
		/// <summary>
		/// An empty sequence gives an empty Items list, and a null one throws when it is
		/// enumerated.
		/// </summary>
		public static QuestionnaireDTOs GetDTOsFromDomainEntities(IEnumerable<Questionnaire> Questionnaires)
		{
			QuestionnaireDTOs dtos = new QuestionnaireDTOs();
			QuestionnaireDTO dto = null;
			foreach (Questionnaire item in Questionnaires)
			{
				dto = QuestionnaireDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}
		public static List<Questionnaire> GetDomainEntitiesFromDTOs(QuestionnaireDTOs dtos)
		{
			List<Questionnaire> items = new List<Questionnaire>();
			Questionnaire item = null;
			foreach (QuestionnaireDTO dto in dtos.Items)
			{
				item = QuestionnaireDTO.GetDomainEntityFromDTO(dto);
				items.Add(item);
			}
			return items;
		}
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a temporary file and then moves it to the target, replacing an existing file.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			var tempFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFile, xml);
			// File.Move does not overwrite, so an existing target is deleted first.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static QuestionnaireDTOs LoadXML(string xml)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireDTOs>(xml);
		}

		public static QuestionnaireDTOs LoadXMLFromFile(string file)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireDTOs>(System.IO.File.ReadAllText(file));
		}
	}
}
