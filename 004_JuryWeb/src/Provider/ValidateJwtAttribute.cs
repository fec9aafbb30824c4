/*
 * Action filter that reads a token from the action's token argument, validates it with
 * TokenGenerator and passes its claims to the action as arguments.
 */
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Security.Principal;
using Jury.Web.App_Start;
using Newtonsoft.Json.Linq;

namespace Jury.Web.Provider
{
    //Using Custom attribute provide authentication

    public class ValidateJwtAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            // Query decoding turns '+' into a space, so spaces are put back as '+'. A missing
            // token argument throws KeyNotFoundException, and a null one becomes an empty string.
            var token = Convert.ToString(actionContext.ActionArguments["token"]).Replace(" ", "+");

            if (!ValidateToken(actionContext, token))
            {
                // An invalid token ends the request with 401 and the text "Invalid token", and the
                // action does not run.
                actionContext.Response = new HttpResponseMessage(System.Net.HttpStatusCode.Unauthorized)
                {
                    Content = new StringContent("Invalid token")
                };
                return;
            }

            base.OnActionExecuting(actionContext);
        }

        private static bool ValidateToken(HttpActionContext actionContext, string token)
        {
            var principal = TokenGenerator.GetPrincipal(token);

            if (principal == null)
                return false;

            var identity = principal.Identity as ClaimsIdentity;

            if (identity == null)
                return false;

            if (!identity.IsAuthenticated)
                return false;

            // Each claim is added under its type name, so a parameter named like a claim receives
            // its value; Add throws if that key already exists.
            foreach (var claim in identity.Claims)
                actionContext.ActionArguments.Add(claim.Type, claim.Value);

            return true;
        }
    }
}
