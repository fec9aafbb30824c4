/*
 * Holds nullable panel, pool and juror IDs plus a case number as one search request for
 * questionnaire responses.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models.Utilities;
using System.Web;

namespace Jury.Web.Models.Questionnaire
{
    public class QuestionnaireResponseSearchModel
    {
        public int? panelid { get; set; }
        public int? poolid { get; set; }
        public int? jurorid { get; set; }
        public string casenumber { get; set; }
    }
}
