/*
 * Validation input whose OneStepForPanel is fixed true, so Logon.Validate may fall back to pool
 * validation.
 */
namespace Jury.Web.Models
{
	public class QuestionnaireLoadSubmitModel : ValidateModel
	{
		public override bool OneStepForPanel { get { return true; } }
	}
}
