/*
 * Handles the ASP.NET application lifecycle events. At startup it logs, registers MVC areas and
 * routes, and then runs the database updates through the logon service. Application_Error logs
 * each unhandled exception prefixed with the caller's phone number, except one known routing error
 * that it skips. The remaining handlers are empty.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Jury.Domain.Entities;
using static Jury.Domain.Entities.Setting;
using Jury.Infrastructure.CrossCutting.Utilities.EMail;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.Infrastructure.CrossCutting.Utilities.Texting;
using Jury.ServiceAgent;

namespace JuryIVR
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            TraceLogging.LogInfo("@@@@@@@ Application_Start @@@@@@");
            AreaRegistration.RegisterAllAreas();

            RouteConfig.RegisterRoutes(RouteTable.Routes);

            // Runs after routing is registered, once per application domain start, before requests
            // are handled.
            ServiceLocator.LogonService.PerformDBUpdates();
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

            var error = Server.GetLastError();


            // "?" stays in the log prefix when the request has no From value or the request cannot
            // be read.
            string phone = "?";
            // Reading Request can throw when no request is available in the current context, so
            // any failure here only loses the phone prefix.
            try
            {
                if (!String.IsNullOrEmpty(this.Request["From"]))
                {
                    phone = this.Request["From"];
                }
            }
            catch
            {
                //cannot get phone
            }


            // Matched by message substring, so this only skips logging; the error is not cleared
            // and ASP.NET still handles it.
            if (error.Message.Contains("A public action method 'Index' was not found on controller 'JuryIVR.Controllers.HomeController'"))
            {
                return;
            }

            TraceLogging.LogInfo(phone + ": !!!Exception: " + error.ToString());
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
