/*
 * Attendance page model that adds a flag requiring an email address.
 */
namespace Jury.Web.Models
{
    public class AttendanceModel : BaseModel
    {
        public bool WebRequireEmailAddress { get; set; }
    }
}
