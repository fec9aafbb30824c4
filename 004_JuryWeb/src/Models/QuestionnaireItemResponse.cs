/*
 * A named group of question models plus a show flag.
 */
using System.Collections.Generic;
using System.Web;

namespace Jury.Web.Models
{
	public class QuestionnaireItemResponse
	{
		public string Name { get; set; }
		public bool show { get; set; }
		public List<QuestionModel> Responses { get; set; }
	}
}
