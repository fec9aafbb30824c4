/*
 * Attendance form submission with the shared juror identity fields, one-step for panels.
 */
namespace Jury.Web.Models
{
    public class AttendanceSubmitModel : ValidateModel
    {
        public override bool OneStepForPanel => true;
    }
}
