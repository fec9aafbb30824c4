/*
 * Contract for QuestionnaireResponse records: list all, fetch by id, add, modify and delete, plus
 * Init taking the logged-in user's id, a current-time query and a unit-of-work property shared
 * with callers.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IQuestionnaireResponseRepository
    {
        List<QuestionnaireResponse> GetAll();
        QuestionnaireResponse ById(long Id);

        void Modify(QuestionnaireResponse entity);
        void Delete(QuestionnaireResponse entity);
        void Add(QuestionnaireResponse entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
