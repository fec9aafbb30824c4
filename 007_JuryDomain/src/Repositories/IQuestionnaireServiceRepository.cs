/*
 * Contract for reading questionnaire items and responses and for flagging a pool juror's
 * questionnaire as returned.
 */
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IQuestionnaireServiceRepository
    {
        void Init(long loggedinUserId);
        List<QuestionnaireItem> GetQuestionnaireItems(long id);
        /// <summary>
        /// The panel, juror and pool ids are nullable, so any of them can be left out of the
        /// filter.
        /// </summary>
        List<QuestionnaireItemResponses> GetQuestionnaireResponses(int? panelid, int? jurorid, string casenumber, int? poolid, bool oneStep);
        void FlagPoolJurorQuestionnaireAsReturned(long poolJurorID);
    }
}
