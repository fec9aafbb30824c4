/*
 * One questionnaire question with alternate text, response, data type name, required flag, choice
 * list and date.
 */
using System;
using System.Collections.Generic;

namespace Jury.Web.Models
{
	public class QuestionModel
	{
		public long Id { get; set; }
		public string Question { get; set; }
		public string AlternateQuestion { get; set; }
		public string Response { get; set; }
		public string DataType { get; set; }
		public bool Required { get; set; }
		public List<string> Combo { get; set; }
		public DateTime Date { get; set; }
	}
}
