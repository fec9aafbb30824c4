/*
 * Validation input with phone and notification fields; OneStepForPanel is fixed true, which allows
 * the pool fallback.
 */
using System.Web;

namespace Jury.Web.Models
{
	public class SubscriptionSubmitModel : ValidateModel
	{
		public string phonenumber { get; set; }
		public int notifylevel { get; set; }
		public string workphonenumber { get; set; }
		public int phonenumbertype { get; set; }
		public override bool OneStepForPanel { get { return true; } }
	}
}
