/*
 * Runs the voice menu. Twilio posts each incoming call to Welcome, which plays the stop notice or
 * builds the main menu. The key the caller presses is posted to Show, which sends the call to the
 * reporting flow, to help, to staff or back to the menu. Each step answers with TwiML and moves on
 * through Redirect verbs that make Twilio request the next URL.
 */
using System.Linq;
using System.Web.Mvc;
using Twilio;
using Twilio.TwiML;
using Twilio.AspNet.Mvc;
using Twilio.TwiML.Voice;

using Jury.Domain.Entities;
using Jury.ServiceAgent;    
using Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace JuryIVR.Controllers
{
    public class HomeController : ControllerBase
    {
        #region #################################### Welcome ######################################
        [HttpPost]
        public TwiMLResult Welcome()
        {
            LogInfo("Home.Welcome");
            // A configured stop message comes before the menu for every caller.
            if (StopSystem)
            {
                return Stop();
            }
            return MainMenu(true);
        }
        #endregion

        #region ############################# Stop ##############################################
        [HttpPost]
        public TwiMLResult Stop()
        {
            LogInfo("Home.Stop");

            VoiceResponse response = new VoiceResponse();
            // Three repetitions with 2-second pauses and no Gather, so the call ends once they
            // finish.
            for (int i = 0; i < 3; ++i)
            {
                response.Say(SystemStopMessage, voice: Voice, language: Language);
                response.Pause(2);
            }
            return TwiML(response);
        }
        #endregion

        #region #################################### Main Menu ###################################
        [HttpPost]
        public TwiMLResult MainMenu(bool playMessage = false)
        {
            LogInfo(string.Format("Home.MainMenu PlayMessage = {0}", playMessage));

            VoiceResponse response = new VoiceResponse();
            // finishOnKey is empty, so # is not a terminator; with numDigits 1 it reaches Show as
            // a digit, and the first key press posts at once.
            Gather gather = new Gather(action: UrlAction("Show"), finishOnKey: "", numDigits: 1);
            // The welcome file plays only when Welcome passes true; redirects back here use the
            // default false, so callers who return hear only the menu.
            if (PlayWelcomeMessageFile && playMessage)
            {
                gather.Play(WelcomeMessageFile);
                gather.Pause(1);
            }
            // Repeats the menu three times with 3-second pauses. With no key press Twilio moves
            // past the Gather, and nothing follows it, so the call ends.
            for (int i = 0; i < 3; ++i)
            {
                gather.Say(MainMenuMessage, voice: Voice, language: Language);
                gather.Pause(3);
            }
            response.Append(gather);
            return TwiML(response);
        }

        [HttpPost]
        public TwiMLResult Show(string digits)
        {
            LogInfo(string.Format("Home.Show - digits = {0}", digits));

            switch (digits)
            {
                case "1": return Reporting();
                case "2": return Help();
                case "#": return RedirectToMainMenu();
                case "0": return RedirectToSpeakWithStaff();
            }
            // Any other key, including an empty value, plays the menu again.
            return RedirectToMainMenu();
        }

        #endregion

        #region #################################### Reporting ###################################
        [HttpPost]
        public TwiMLResult Reporting()
        {
            LogInfo("Home.Reporting");

            return Redirect("Login", "Reporting");
        }
        #endregion

        #region #################################### Help #########################################
        [HttpPost]
        public TwiMLResult Help()
        {
            LogInfo("Home.Help");

            return Redirect("Help", "Reporting");
        }
        #endregion
    }
}
