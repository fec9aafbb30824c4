/*
 * Serves the feedback page. GetModel returns the page heading and body. SubmitFeedback emails the
 * sender's name, email and message as an HTML body to the configured feedback address, then
 * returns a confirmation string.
 */
using System.Web;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;

namespace Jury.Web.Controllers
{
	[RoutePrefix("api/feedback")]
    [ClaimsAuthorize(Tab = (int)Models.Global.HomeTab.Feedback)]
    public class FeedbackController : ApiController
    {
        [Route("model")]
		public FeedbackModel GetModel()
        {
			var	model = new FeedbackModel
			{
                Heading = JuryCache.Settings.WebFeedbackPageHeading,
                Body = JuryCache.Settings.WebFeedbackPageBody,
            };

			return model;
        }

        [Route("submitFeedback")]
        public string SubmitFeedback(FeedbackSubmitModel request)
        {
			// Each field is HTML-encoded before it goes into the HTML body, so markup the sender
			// types shows as text. Newlines become <br> only after encoding, so those tags stay
			// live.
			JuryCache.SendEmail(JuryCache.Settings.WebFeedbackToEmailAddress, "Jury Web - Feedback", "Jury Web - Feedback",
				"<b>First Name:</b> <br>" + HttpUtility.HtmlEncode(request.firstname)
				+ "<br><br><b>Last Name:</b> <br>" + HttpUtility.HtmlEncode(request.lastname)
				+ "<br><br><b>Email:</b> <br>" + HttpUtility.HtmlEncode(request.email)
				+ "<br><br><b>Message:</b> <br>" + HttpUtility.HtmlEncode(request.message).Replace("\n", "<br>")
			);

            return "Successfully submitted feedback";
		}
	}
}
