/*
 * Web API endpoints for the home page. One returns the cached heading and body; the others let
 * holders of the Settings right edit a cached setting or lookup entry. Each edit finds the entry
 * in JuryCache, saves it through the service layer, then reloads that cache so later reads see the
 * change. A key, id or value with no match is silently ignored.
 */
using System.Linq;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;
using Jury.Web.Models.Global;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/home")]
    public class HomeController : ApiController
    {
        [ClaimsAuthorize(Tab = (int)HomeTab.HomeHome)]
        [Route("model")]
        public HomeModel GetModel()
        {
            var model = new HomeModel {
                Heading = JuryCache.Settings.WebHomePageHeading,
                Body = JuryCache.Settings.WebHomePageBody
            };

            return model;
        }

        [Route("saveSetting")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.Settings })]
        public void SaveSetting(SaveSettingRequest request)
        {
            var pref = JuryCache.Settings.GetPref(request.SettingKey);
            
            if (pref != null)
            {
                if (request.SettingOrder.HasValue)
                {
                    // When an order is given, it is stored in front of the value with a bar
                    // separator, so order 3 and value "Parking" are saved as "3|Parking".
                    request.SettingValue = request.SettingOrder.ToString() + "|" + request.SettingValue;
                }

                pref.SettingValue = request.SettingValue;
                ServiceLocator.SettingService.Modify(pref);
                JuryCache.RefreshSettings();
            }
        }

        [Route("saveFAQLookupValue")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.Settings })]
        public void SaveFAQLookupValue(SaveLookupRequest item)
        {
            // Only entries in the FAQ list are matched, by id, and only their string value is
            // replaced.
            var lookup = JuryCache.Lookups.GetLookups("FAQ").FirstOrDefault(x => x.Id == item.Id);
            if (lookup != null)
            {
                lookup.StringValue = item.StringValue;
                ServiceLocator.LookupListService.Modify(lookup);
                JuryCache.RefreshLookups();
            }
        }

        [Route("saveLookup")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.Settings })]
        public void SaveLookup(SaveLookupRequest item)
        {
            // The entry is matched on list name plus a case-insensitive, current-culture
            // comparison of its value, and only its description is updated.
            var lookup = JuryCache.Lookups.GetLookups(item.ListName).FirstOrDefault(x => string.Equals(x.ListValue, item.ListValue, System.StringComparison.CurrentCultureIgnoreCase));
            if (lookup != null)
            {
                lookup.Description = item.Description;
                ServiceLocator.LookupListService.Modify(lookup);
                JuryCache.RefreshLookups();
            }
        }
    }
}
