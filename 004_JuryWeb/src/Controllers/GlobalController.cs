/*
 * Supplies site-wide data to the client: colours, header and footer, the assembly version, the
 * current year, validation and captcha settings, login visibility, and tabs and text sent as JSON
 * strings. It also has a logged-in check, a cache clear for the ManageWeb right, and a sink that
 * logs client-side errors.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.Web.Models;
using Newtonsoft.Json;

namespace Jury.Web.Controllers
{
	[RoutePrefix("api/global")]
	public class GlobalController : ApiController
	{
        [Route("model")]
        public GlobalModel GetModel()
        {
            var settings = JuryCache.Settings;
            var model = new GlobalModel
            {
                PrimaryColor = settings.WebPrimaryColor,
                SecondaryColor = settings.WebSecondaryColor,
                Tabs = JsonConvert.SerializeObject(JuryCache.Tabs),
                Text = JsonConvert.SerializeObject(JuryCache.Text),
                WebHeader = settings.WebHeader,
                WebFooter = settings.WebFooter,
                Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                Year = DateTime.Now.Year,
                ValidationMethod = settings.WebJurorValidation,
                NotificationOption = settings.WebNotificationOption,
                ReCaptchaSiteKey = settings.RecaptchaSiteKey,
                ReCaptchaRequired = settings.RecaptchaRequired,
                // Set initial visibility of login pages
                ShowLogin = !ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.HideWebLogin,
                OneStepSummoning = settings.OneStepSummoning,

                QuestionnairePhone = settings.WebQuestionnairePhoneNumberAddress
            };

            return model;
		}

        [Route("checklogin")]
        [ClaimsAuthorize(LoggedIn = true)]
        [HttpPost]
        public void CheckLogin()
        {
        }

        [Route("clearcache")]
        [ClaimsAuthorize(Rights = new[] { RightConstants.ManageWeb })]
        [HttpGet]
        public void ClearCache()
        {
            JuryCache.ClearCache();
        }

		[Route("saveerror")]
		[HttpPost]
		public void SaveError()
		{
			// The raw request body is read synchronously with Wait and passed on unparsed as the
			// exception's Error text.
			var task = Request.Content.ReadAsStringAsync();
			task.Wait();
			var error = task.Result;

			Startup.LogError(new JuryWebClientException() {Error = error});
		}
    }
}
