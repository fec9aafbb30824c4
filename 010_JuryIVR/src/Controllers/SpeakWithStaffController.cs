/*
 * Routes a caller who asked for staff: during office hours it plays a wait message and dials the
 * county phone number, otherwise it plays a closed message while listening for a single key press.
 * That key press leads back to the main menu.
 */
using System;
using System.Web.Mvc;
using Twilio.AspNet.Mvc;
using Twilio.TwiML;

namespace JuryIVR.Controllers
{
  public class SpeakWithStaffController : ControllerBase
  {
    [HttpPost]
    public TwiMLResult CheckOfficeState()
    {
      // DateTime.Now is server local time, so office hours are judged in the server's time zone.
      if (Singleton.IsOfficeOpen(DateTime.Now))
      {
        return SpeakWithStaffOfficeOpen();
      }

      return SpeakWithStaffOfficeClosed();
    }

    [HttpPost]
    public TwiMLResult SpeakWithStaffOfficeOpen()
    {
      var response = new VoiceResponse();
      var dial = new Twilio.TwiML.Voice.Dial(Singleton.Setting.CountyPhone);

      response.Say(WaitToConnectToOfficeMessage,
        voice: Voice,
        language: Language);

      response.Append(dial);

      return TwiML(response);
    }

    [HttpPost]
    public TwiMLResult SpeakWithStaffOfficeClosed()
    {
      var response = new VoiceResponse();
      // An empty finishOnKey means no key ends input early, so exactly one digit is collected.
      var gather = new Twilio.TwiML.Voice.Gather(
        action: UrlAction("SpeakWithStaffOfficeClosedResponse"),
        numDigits: 1,
        finishOnKey: "");

      // Repeating the message three times with 3-second pauses gives the caller time to press a
      // key.
      for (var i = 0; i < 3; i++)
      {
        gather.Say(OfficeClosedMessage,
          voice: Voice,
          language: Language);

        gather.Pause(length: 3);
      }

      response.Append(gather);

      return TwiML(response);
    }

    /// <summary>
    /// The digits value is ignored, so any key returns to the main menu.
    /// </summary>
    public ActionResult SpeakWithStaffOfficeClosedResponse(string digits)
    {
      return RedirectToMainMenu();
    }
  }
}
