/*
 * Excusal form submission with the shared juror identity fields, one-step for panels.
 */
namespace Jury.Web.Models
{
    public class ExcusalSubmitModel : ValidateModel
	{
        public override bool OneStepForPanel => true;
    }
}
