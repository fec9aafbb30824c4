/*
 * Site-wide display and behaviour settings sent to the page: colours, tab text, header and footer,
 * version and year, validation and notification options, the reCAPTCHA site key and login and
 * questionnaire switches. HeaderPage pairs a title with a link.
 */
using Jury.Domain.Entities;

namespace Jury.Web.Models
{
    public class GlobalModel : BaseModel
    {
        public string PrimaryColor { get; set; }
        public string SecondaryColor { get; set; }
        public string Tabs { get; set; }
        public string Text { get; set; }
		public string WebHeader { get; set; }
		public string WebFooter { get; set; }
        public string Version { get; set; }
        public int Year { get; set; }
        public int ValidationMethod { get; set; }
        public string ReCaptchaSiteKey { get; set; }
        public int NotificationOption { get; set; }
        public bool ReCaptchaRequired { get; set; }
        public bool ShowLogin { get; set; }
        public bool OneStepSummoning { get; set; }
        public bool QuestionnairePhone { get; set; }

        /// <summary>
        /// Returns defaultValue when name is null, empty or whitespace, otherwise name; CheckTab("
        /// ", "Home") gives "Home".
        /// </summary>
        public static string CheckTab(string name, string defaultValue)
        {
            return string.IsNullOrWhiteSpace(name) ? defaultValue : name;
        }



    }

    public class HeaderPage
    {
        public string Title { get; set; }
        public string Link { get; set; }
    }
}
