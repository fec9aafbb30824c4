using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Jury.Web.Models;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/directions")]
    [ClaimsAuthorize(Tab = (int)Models.Global.HomeTab.Directions)]
    public class DirectionsController : ApiController
    {
        [Route("model")]
        public DirectionsModel GetModel()
        {
            // Address List Entries are seperated with a pipe |
            List<string> address = JuryCache.Settings.JurorMapAddress?.Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
            // if we have more than 1 and we are dealing with an address list, set the first item to a default prompt message
            if (address != null && address.Count > 1)
                address.Insert(0, "Select Court House Address listed on your Juror Summonses");
            var model = new DirectionsModel
            {
                Heading = JuryCache.Settings.WebDirectionsPageHeading,
                Body = JuryCache.Settings.WebDirectionsPageBody,
                HomeParkingInformation = JuryCache.Settings.HomeParkingInformation,
                JurorMapAddressDefaultStart = JuryCache.Settings.JurorMapAddressDefaultStart,
                JurorMapAddress = address
            };
            return model;
        }
    }
}
