/*
 * Sets up the MVC URL routing for the application.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace JuryIVR
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources bypass MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // For example, "Abc/Def/42" maps to controller Abc, action Def, digits "42", and an
            // empty path goes to Home/Index.
            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{digits}",                           // URL with parameters
                new { controller = "Home", action = "Index", digits = UrlParameter.Optional }  // Parameter defaults
            );

        }
    }
}
