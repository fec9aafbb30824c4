/*
 * Questionnaire contract: list questionnaires and their items by id, save responses, import a
 * QuestionnaireDTO, and read item responses filtered by nullable panel, juror and pool ids, a case
 * number and a oneStep flag.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.Application.Custom
{
    public interface IQuestionnaireManagementService
    {
        void Init(long loggedinUserId);
        List<Questionnaire> GetQuestionnaires();

        void SaveQuestionnaireResponses(List<QuestionnaireResponse> responses);
        List<QuestionnaireItem> GetQuestionnaireItems(long id);

        List<QuestionnaireItemResponses> GetQuestionnaireResponses(int? panelid, int? jurorid, string casenumber, int? poolid, bool oneStep);

        void ImportQuestionnaire(QuestionnaireDTO dto);
    }
}
