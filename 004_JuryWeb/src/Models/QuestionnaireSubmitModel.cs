/*
 * Validation input extended with phone, notification, address and question answers.
 * OneStepForPanel is fixed true, so when panel validation finds no pool juror, Logon.Validate
 * retries against the pool.
 */
using System.Collections.Generic;

namespace Jury.Web.Models
{
	public class QuestionnaireSubmitModel : ValidateModel
	{
		public string phonenumber { get; set; }
		public string workphonenumber { get; set; }
		public int phonenumbertype { get; set; }
		public int? notifylevel { get; set; }
		public string address1 { get; set; }
		public string address2 { get; set; }
		public string city { get; set; }
		public string state { get; set; }
		public string zip { get; set; }
		public List<QuestionModel> Questions { get; set; }
		public override bool OneStepForPanel { get { return true; } }
	}
}
