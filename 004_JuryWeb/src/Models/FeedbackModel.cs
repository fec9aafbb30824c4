/*
 * Feedback page model and the name, email and message posted from its form.
 */
namespace Jury.Web.Models
{
    public class FeedbackModel : BaseModel
    {
    }

    public class FeedbackSubmitModel
    {
        public string firstname { get; set; }
        public string lastname { get; set; }
        public string email { get; set; }
        public string message { get; set; }
    }
}
