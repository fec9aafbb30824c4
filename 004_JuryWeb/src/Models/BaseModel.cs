/*
 * Shared base for page models: heading and body text, lookup lists of event types, judges and
 * courtrooms, and an admin-only editing flag.
 */
using System.Collections.Generic;
using System.Web;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Microsoft.Owin;

namespace Jury.Web.Models
{
    public abstract class BaseModel
    {
        /// <summary>
        /// Read from the current OWIN user on every access, so it needs a live HTTP request; any
        /// assigned value is discarded.
        /// </summary>
        public bool Editable {
            get {
                    var owinContext = HttpContext.Current.Request.GetOwinContext();

                    return owinContext.Authentication.User.IsInRole("admin");
            }
            set { }
        }
        public string Heading { get; set; }
        public string Body { get; set; }

        public List<string> EventTypes { get; set; }
		public List<IDictionary<string, object>> Judges { get; set; }
		public List<IDictionary<string, object>> CourtRooms { get; set; }
    }
}
