/*
 * Serves the excusal page. GetModel returns heading, body and the email-required flag from cached
 * settings. GetExcusalStatus validates the juror's logon with the caller's IP address and returns
 * their excuse status.
 */
using System.Web;
using System.Web.Http;
using Jury.Web.Models;
using static Jury.Web.Models.Logon;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/excusal")]
    [ClaimsAuthorize(Tab = (int)Models.Global.Tab.Excusal)]
    public class ExcusalController : ApiController
    {
        [Route("model")]
        public ExcusalModel GetModel()
        {
            var model = new ExcusalModel
            {
                Heading = JuryCache.Settings.WebExcusalPageHeading,
                Body = JuryCache.Settings.WebExcusalPageBody,
                WebRequireEmailAddress = JuryCache.Settings.WebRequireEmailAddress

            };

            return model;
        }

        [Route("getExcusalStatus")]
        [HttpPost]
        public string GetExcusalStatus(ExcusalSubmitModel request)
        {
            var validation = Logon.ValidateLogon(request, HttpContext.Current.Request.UserHostAddress, false);
            // A failed validation returns its error message here, so the caller gets either an
            // error text or the status text as one plain string.
            if (!validation.Success) return validation.ErrorMessage;

            return JurorModel.GetJurorExcuseStatus(validation.JurorValidate);
        }
    }
}
