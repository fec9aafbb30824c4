/*
 * Excusal request submission: the identity fields from ValidateModel plus the chosen reason, an
 * uploaded file, extra answers sent as a JSON string, and phone and notification choices.
 */
namespace Jury.Web.Models
{
    using MultipartDataMediaFormatter.Infrastructure;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using ServiceAgent;

    public class ExcusalRequestSubmitModel : ValidateModel
    {
        public string selected { get; set; }
        public string selectedControl { get; set; }

        public HttpFile file { get; set; }
        public string extraInfo { get; set; }
        public bool permanent { get; set; }
        public string phonenumber { get; set; }
        public int notifylevel { get; set; }
        public int phonenumbertype { get; set; }
        public string workphonenumber { get; set; }
        private IDictionary<string, string> _extra;
        public IDictionary<string, string> Extra
        {
            // Re-parses extraInfo on every read when it is not blank, replacing any value set
            // through the setter; {"date":"x"} yields one entry keyed date. Blank extraInfo
            // returns the last stored dictionary, null if none, and malformed JSON throws from
            // this getter.
            get
            {
                if (!string.IsNullOrWhiteSpace(extraInfo))
                {
                    _extra = JsonConvert.DeserializeObject<IDictionary<string, string>>(extraInfo);
                }
                return _extra;
            }
            set { _extra = value; }
        }
        public override bool OneStepForPanel => true;

    }
}
