/*
 * Handles Twilio messaging webhooks. Index answers an inbound text with a fixed reply chosen by
 * its keyword. Status takes delivery-status callbacks and passes the message id and status to the
 * service layer.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Twilio;
using Twilio.AspNet.Mvc;
using Twilio.TwiML;

using Jury.Domain.Entities;

using Jury.ServiceAgent; 
using Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace JuryIVR.Controllers
{
    public class IncomingTextsController : ControllerBase
    {
        [HttpPost]
        public ActionResult Index()
        {
            string body = Request.Form["Body"];

            var response = new MessagingResponse();
            // Keywords are compared after NullSafeTrimToLower; this method only replies, and no
            // service call here records the choice.
            if (body.NullSafeTrimToLower() == "unsubscribe")
            {
                response.Message("You have been unsubscribed.");
            }
            else if (body.NullSafeTrimToLower() == "subscribe")
            {
                response.Message("You will now receive notifications.");
            }
            else
            {
                response.Message("This number is not monitored for text replies.");
            }

            LogInfo("IncomingTextsController.Index Message = " + body);

            return TwiML(response);
        }

        [HttpPost]
        public ActionResult Status()
        {
            string message_sid = Request.Form["MessageSid"]; 
            string status = Request.Form["SmsStatus"];

            string info = string.Format("MessageSid = {0}, SmsStatus = {1}", message_sid, status);
            LogInfo("IncomingTextsController.Status Info = " + info);

            ServiceLocator.JurorManagementService.UpdateTextStatus(message_sid, status); 
            
            // An empty result acknowledges the callback without sending any TwiML.
            return new EmptyResult();
        }
    }
}
