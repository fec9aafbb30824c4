// Stand-in for Twilio.AspNet.Mvc's TwiMLResult: the action result that writes a TwiML document
// as the XML body of the answer.
using System.Text;
using System.Web.Mvc;

namespace Twilio.AspNet.Mvc
{
    public class TwiMLResult : ActionResult
    {
        readonly string _data;

        public TwiMLResult(Twilio.TwiML.TwiML response)
        {
            _data = response.ToString();
        }

        public override void ExecuteResult(ControllerContext context)
        {
            var response = context.HttpContext.Response;
            response.ContentType = "application/xml";
            response.ContentEncoding = Encoding.UTF8;
            response.Write(_data);
        }
    }
}
