/*
 * Sets up Web API so requests authenticate only by bearer token, routes through attribute routes
 * and then the "api/{controller}/{id}" convention, and returns no error details to clients.
 */
using System.Web.Http;
using DryIoc;
using Jury.ServiceAgent;
using Newtonsoft.Json;
using Jury.Domain.Entities;
using Jury.Web.Models.Global;

namespace Jury.Web
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API configuration and services
            config.SuppressDefaultHostAuthentication();
            // Host authentication is turned off, so only identities from "Bearer" tokens reach the
            // controllers.
            config.Filters.Add(new HostAuthenticationFilter("Bearer"));

            // Web API routes
            config.MapHttpAttributeRoutes();
            // Exception details are never written to responses, even for local requests.
            config.IncludeErrorDetailPolicy = System.Web.Http.IncludeErrorDetailPolicy.Never;

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
