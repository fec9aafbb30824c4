// Stand-in for Microsoft.Owin.Host.SystemWeb's HttpRequest.GetOwinContext(): the OWIN context of the
// request that System.Web's HttpContext stands for. The host keeps the request's OWIN environment in
// HttpContext.Items under EnvironmentKey.
using System.Collections.Generic;
using Microsoft.Owin;

namespace System.Web
{
    public static class HttpRequestExtensions
    {
        private const string EnvironmentKey = "owin.Environment";

        public static IOwinContext GetOwinContext(this HttpRequest request)
        {
            var environment = request.RequestContext.HttpContext.Items[EnvironmentKey] as IDictionary<string, object>;
            if (environment == null)
            {
                throw new InvalidOperationException("No OWIN environment was found for this request.");
            }
            return new OwinContext(environment);
        }
    }
}
