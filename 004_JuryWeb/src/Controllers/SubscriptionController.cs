/*
 * Serves the subscription page. GetModel returns page text from settings. UpdateSubscription
 * checks the logon and then saves the submitted texting number and notification level onto the
 * juror.
 */
using System.Web;
using System.Web.Http;
using Jury.ServiceAgent;
using Jury.Web.Models;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/subscription")]
    [ClaimsAuthorize(Tab = (int)Models.Global.Tab.Subscription, Settings = new[] { "WebNotificationOption|0" })]
    public class SubscriptionController : ApiController
    {
        [Route("model")]
        public SubscriptionModel GetModel()
        {
            return new SubscriptionModel
            {
                Heading = JuryCache.Settings.WebSubscriptionPageHeading,
                Body = JuryCache.Settings.WebSubscriptionPageBody,
                WebRequireEmailAddress = JuryCache.Settings.WebRequireEmailAddress
            };
        }

        [Route("updateSubscription")]
        [HttpPost]
        public string UpdateSubscription(SubscriptionSubmitModel request)
        {
            var response = Logon.ValidateLogon(request, HttpContext.Current.Request.UserHostAddress, !JuryCache.Settings.WebRequireEmailAddress);
            if (!response.Success)
            {
                return response.ErrorMessage;
            }
            // Loads the juror by id and always writes the texting number. Unlike
            // ExcusalRequestController.UpdateSubscription, it does not check WebNotificationOption
            // first.
            var juror = ServiceLocator.JurorService.ById(response.JurorId);
            juror.TextingNumber = request.phonenumber;
            juror.NotificationLevel = request.notifylevel;
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
            return "Successfully updated subscription information";
        }
    }
}
