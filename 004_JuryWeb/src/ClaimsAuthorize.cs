/*
 * A Web API authorization filter that decides whether a request may reach an action. For a claims
 * identity, it applies four checks in order and stops at the first failure: the LoggedIn claim,
 * the tab text, Settings.CheckSettings, and finally Rights.CheckAuthorizeRights, whose answer is
 * the result. Any other identity passes only when a Tab is set and its tab text is not blank.
 */
using Jury.Domain.Entities;
using Jury.Web.Provider;
using System;
using System.Security.Claims;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Security;

namespace Jury.Web
{
    public class ClaimsAuthorize : AuthorizeAttribute
    {
        public string[] Settings { get; set; }
        public RightConstants[] Rights { get; set; }
        public int Tab { get; set; }
        public bool LoggedIn { get; set; }
        public long UserId { get; set; }

        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            var user = HttpContext.Current;

            if (user.User.Identity is ClaimsIdentity)
            {
                var claimsIdentity = user.User.Identity as ClaimsIdentity;

                // LoggedIn is opt-in: when false, the claim is not checked at all, so anonymous
                // claims identities can still pass.
                if (LoggedIn && !ClaimValid(claimsIdentity, nameof(LoggedIn)))
                {
                    return false;
                }

                // A blank tab text for the requested Tab number denies access. Tab 0 skips this
                // check.
                if (Tab != 0 && string.IsNullOrWhiteSpace(JuryCache.Tabs[Tab]))
                {
                    return false;
                }

                if (!Jury.Web.Provider.Settings.CheckSettings(this, claimsIdentity))
                {
                    return false;
                }

                return Jury.Web.Provider.Rights.CheckAuthorizeRights(this, claimsIdentity);
            }

            return Tab != 0 && !string.IsNullOrWhiteSpace(JuryCache.Tabs[Tab]);
        }

        /// <summary>
        /// Reads the identity from HttpContext.Current and uses the enum member's name as the claim
        /// type, so the claim must be named exactly like the RightConstants member.
        /// </summary>
        public static bool ClaimValid(RightConstants right)
        {
            var user = HttpContext.Current;
            if (user.User.Identity is ClaimsIdentity)
            {
                
                return ClaimValid(user.User.Identity as ClaimsIdentity, right.ToString());
            }
            
            return false;
        }

        /// <summary>
        /// A missing claim counts as false. A present claim is parsed with Convert.ToBoolean, which
        /// accepts "true" or "false" in any case and throws FormatException for any other text.
        /// </summary>
        public static bool ClaimValid(ClaimsIdentity claimsIdentity, string claimName)
        {
            var setting = claimsIdentity.FindFirst(claimName);

            if (setting == null)
            {
                return false;
            }

            return Convert.ToBoolean(setting.Value);
        }
    }
}
