/*
 * Pairs one loaded questionnaire item, with its id, description and question list, with a message
 * string.
 */
using System.Collections.Generic;
using System.Web;

namespace Jury.Web.Models
{
	public class QuestionnaireLoadModel
	{
		public QuestionnaireLoadItemModel Item { get; set; }
		public string message { get; set; }
	}
	public class QuestionnaireLoadItemModel
	{
		public long Id { get; set; }
		public string Description { get; set; }
		public List<QuestionModel> Questions { get; set; }
	}
}
