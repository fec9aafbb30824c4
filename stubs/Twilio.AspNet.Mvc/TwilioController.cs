// Stand-in for Twilio.AspNet.Mvc's TwilioController: an MVC controller whose actions answer
// Twilio's calls and texts with the TwiML documents they build.
using System.Web.Mvc;
using Twilio.TwiML;

namespace Twilio.AspNet.Mvc
{
    public class TwilioController : Controller
    {
        /// <summary>Answers with the voice response's TwiML.</summary>
        protected TwiMLResult TwiML(VoiceResponse response)
        {
            return new TwiMLResult(response);
        }

        /// <summary>Answers with the messaging response's TwiML.</summary>
        protected TwiMLResult TwiML(MessagingResponse response)
        {
            return new TwiMLResult(response);
        }
    }
}
