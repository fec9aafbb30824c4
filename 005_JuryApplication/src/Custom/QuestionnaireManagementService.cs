/*
 * Imports questionnaire definitions, lists questionnaires and their items, and stores juror
 * responses, handing storage to three repositories that Init prepares with the logged-in user id.
 * An import or a response save ends with a single unit-of-work save, so all adds and modifications
 * queued in that call are persisted together. Item and response queries pass straight through to
 * the questionnaire service repository.
 */
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using Jury.Domain.DTOs;

namespace Jury.Application.Custom
{

    /// <summary>
    /// Represents the offering of services relating to managing questionnaires and their responses
    /// </summary>
    public class QuestionnaireManagementService : IQuestionnaireManagementService
    {
        private IQuestionnaireServiceRepository _questionnaireServiceRepository;
        private IQuestionnaireResponseRepository _responseRepository;
        private IQuestionnaireRepository _questionnaireRepository;
        private long _loggedinUserId;

        public QuestionnaireManagementService(IQuestionnaireServiceRepository repository, IQuestionnaireRepository questionnaireRepository, IQuestionnaireResponseRepository responseRepository)
        {
            _questionnaireServiceRepository = repository;
            _responseRepository = responseRepository;
            _questionnaireRepository = questionnaireRepository;
        }


        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _questionnaireServiceRepository.Init(loggedinUserId);
            _responseRepository.Init(loggedinUserId);
            _questionnaireRepository.Init(loggedinUserId);
        }

        /// <summary>
        /// Upserts a questionnaire matched by name, trimmed and compared case-insensitively. A new
        /// questionnaire gets zero ids on itself and on its items so they are inserted. An existing
        /// one keeps its stored id, and each imported item takes the id of the stored item whose
        /// question compares equal, or zero if none does.
        /// </summary>
        public void ImportQuestionnaire(QuestionnaireDTO dto)
        {
            var populatedOrderGroup = QuestionnaireDTO.GetDomainEntityFromDTO(dto);
            var entityInstance = _questionnaireRepository.GetAll().Where(t => t.Name.NullSafeTrim().ToLower() == dto.Name.NullSafeTrim().ToLower()).FirstOrDefault();
            if (entityInstance == null)
            {
                entityInstance = populatedOrderGroup;
                entityInstance.Id = 0;
                foreach (QuestionnaireItem child in entityInstance.QuestionnaireItems)
                {
                    child.QuestionnaireId = 0;
                    child.Id = 0;
                }
            }
            else
            {
                foreach (QuestionnaireItem childToImport in populatedOrderGroup.QuestionnaireItems)
                {
                    // SingleOrDefault throws if two stored items have questions that compare equal
                    // to the imported one.
                    var existingChild = entityInstance.QuestionnaireItems.SingleOrDefault(t => t.Question.CompareValue() == childToImport.Question.CompareValue());
                    if (existingChild == null)
                        childToImport.Id = 0;
                    else
                        childToImport.Id = existingChild.Id;
                }
                long parentId = entityInstance.Id;
                // The imported graph takes the place of the stored entity, so stored items with no
                // matching question are not part of what is passed to Modify.
                entityInstance = populatedOrderGroup;
                entityInstance.Id = parentId;
                foreach (QuestionnaireItem child in entityInstance.QuestionnaireItems)
                {
                    child.QuestionnaireId = parentId;
                }
            }
            // Id 0 here means no stored questionnaire matched the name.
            if (entityInstance.Id == 0)
            {
                _questionnaireRepository.Add(entityInstance);
            }
            else
            {
                _questionnaireRepository.Modify(entityInstance);
            }
            _questionnaireRepository.UnitofWork.Save();
        }

        public List<Questionnaire> GetQuestionnaires()
        {
            return _questionnaireRepository.GetAll();
        }

        public List<QuestionnaireItem> GetQuestionnaireItems(long id)
        {
            return _questionnaireServiceRepository.GetQuestionnaireItems(id);
        }


        /// <summary>
        /// Adds responses whose Id is 0 and modifies the rest, then saves once after all of them
        /// have been queued.
        /// </summary>
        public void SaveQuestionnaireResponses(List<QuestionnaireResponse> responses)
        {
            foreach (var response in responses)
            {
                if(response.Id == 0)
                {
                    _responseRepository.Add(response);
                } 
                else
                {
                    _responseRepository.Modify(response);
                }
            }
           // Only the first response's PoolJurorId is consulted. The questionnaire is flagged as
           // returned only when every response is new. For example, three responses that all have
           // Id 0 and PoolJurorId 42 flag juror 42, while a resubmission containing any saved
           // response does not.
           if(responses?.Count > 0)
            {
                if(responses[0].PoolJurorId.GetValueOrDefault() > 0)
                {
                    if (!responses.Any(r => r.Id > 0))
                    {
                        _questionnaireServiceRepository.FlagPoolJurorQuestionnaireAsReturned(responses[0].PoolJurorId.GetValueOrDefault());
                    }
               
                }
            }
            _responseRepository.UnitofWork.Save();
        }

        public List<QuestionnaireItemResponses> GetQuestionnaireResponses(int? panelid, int? jurorid, string casenumber, int? poolid, bool oneStep)
        {
            return _questionnaireServiceRepository.GetQuestionnaireResponses(panelid, jurorid, casenumber, poolid, oneStep);
        }

    }
}
