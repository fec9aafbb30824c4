/*
 * Identity fields shared by public form submissions, with each subclass stating whether panel
 * jurors get one-step handling; every submit model here returns true.
 */
namespace Jury.Web.Models
{
    public abstract class ValidateModel
    {
        public string firstname { get; set; }
        public string lastname { get; set; }
        public string email { get; set; }
        public string confirmemail { get; set; }
        public long poolid { get; set; }
        public long jurornumber { get; set; }
        public string dlnumber { get; set; }
        public string recaptcha { get; set; }
        public long panelid { get; set; }
        public long jurorid { get; set; }
        public abstract bool OneStepForPanel { get; }
    }
}
