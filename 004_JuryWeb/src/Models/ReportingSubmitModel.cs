/*
 * Validation input with OneStepForPanel fixed false, so no pool fallback happens.
 */
namespace Jury.Web.Models
{
	public class ReportingSubmitModel : ValidateModel
	{
		public override bool OneStepForPanel { get { return false; } }
	}
}
