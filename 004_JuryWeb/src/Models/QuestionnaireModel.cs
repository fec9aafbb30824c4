/*
 * Base model carrying questionnaire heading and body text, the email requirement flag and the
 * loaded item.
 */
using System.Web;

namespace Jury.Web.Models
{
	public class QuestionnaireModel: BaseModel
	{
		public string WebQuestionnaireQuestionsHeading { get; set; }
		public string WebQuestionnaireQuestionsBody { get; set; }
		public bool WebRequireEmailAddress { get; set; }
		public QuestionnaireLoadItemModel Item { get; set; }
	}
}
