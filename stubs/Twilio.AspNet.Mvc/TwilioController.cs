// Stand-in for Twilio.AspNet.Mvc's TwilioController: an MVC controller whose actions answer
// Twilio's calls and texts with the TwiML documents they build.
using System.Web.Mvc;

namespace Twilio.AspNet.Mvc
{
    public class TwilioController : Controller
    {
        /// <summary>Answers with the voice or messaging response's TwiML.</summary>
        protected TwiMLResult TwiML(Twilio.TwiML.TwiML response)
        {
            return new TwiMLResult(response);
        }
    }
}
