/*
 * Returns the login page heading and body from settings, plus the Description of the IVR lookup
 * entry whose ListValue matches SystemStopMessage, ignoring case; it is null when there is no such
 * entry.
 */
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.Web.Models;
using System.Linq;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/login")]
    [ClaimsAuthorize(Tab = (int)Models.Global.Tab.Login)]
    public class LoginController : ApiController
    {
        [Route("model")]
        public LoginModel GetModel()
        {
            return new LoginModel
            {
                Heading = JuryCache.Settings.WebLoginPageHeading,
                Body = JuryCache.Settings.WebLoginPageBody,
                SystemStopMessage = JuryCache.Lookups.GetLookups("IVR").FirstOrDefault(x =>
                    string.Equals(x.ListValue, "SystemStopMessage", System.StringComparison.CurrentCultureIgnoreCase))?.Description
            };
        }
    }
}
