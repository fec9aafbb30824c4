/*
 * A base for API controllers that shows the caller's claims as a ClaimsAuthorize object and builds
 * file-download responses for reports. The new User property hides ApiController.User. On first
 * read it is filled by reflection from the claims of the ClaimsIdentity and then kept for the rest
 * of that controller instance's life.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Web;
using System.Web.Http;
using Jury.Web.Models;

namespace Jury.Web.Controllers
{
    public abstract class BaseController : ApiController
    {
        private ClaimsAuthorize _user;
        public new ClaimsAuthorize User
        {
            get
            {
                // If the identity is not a ClaimsIdentity, _user stays null, so every read tries
                // again and returns null.
                if (_user == null)
                {
                    var identity = base.User.Identity as ClaimsIdentity;
                    if (identity != null)
                    {
                        _user = GetUser<ClaimsAuthorize>(identity.Claims);
                    }
                }
                return _user;
            }
        }

        /// <summary>
        /// Maps each claim onto the property whose name equals the claim type. Claims with no
        /// matching property, or whose property is a list (the right "Settings" meets the
        /// attribute's Settings), are ignored.
        /// </summary>
        private T GetUser<T>(IEnumerable<Claim> claims)
        {
            Type t = typeof(T);
            // T needs a public parameterless constructor, or CreateInstance throws.
            object machine = Activator.CreateInstance(t);

            foreach (var item in claims)
            {
                // The claim type has to match the property name exactly, case included; if a type
                // repeats, the last claim overwrites the earlier ones.
                PropertyInfo prop = t.GetProperty(item.Type);
                if (prop != null && !prop.PropertyType.IsArray)
                {
                    // The claim's string is converted to the property's type, so "42" becomes 42
                    // for a long property; a value that cannot convert throws.
                    prop.SetValue(machine, Convert.ChangeType(item.Value, prop.PropertyType), null);
                }
            }

            return (T)machine;
        }

        public HttpResponseMessage GetReportResponse(IReportModel reporting, Domain.Entities.Report report)
        {
            // The file name is always JurorAttendance.pdf and the content type is octet-stream,
            // whatever report is passed in.
            var onlineReport = reporting.GetReportStream(report);
            var response = Request.CreateResponse(HttpStatusCode.OK);
            response.Content = new StreamContent(onlineReport);
            response.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            response.Content.Headers.ContentDisposition.FileName = "JurorAttendance.pdf";
            response.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            return response;
        }
    }
}
