/*
 * Contract for JurorStage records: list all, fetch by id, add, modify and delete, plus Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IJurorStageRepository
    {
        List<JurorStage> GetAll();
        JurorStage ById(long Id);

        void Modify(JurorStage entity);
        void Delete(JurorStage entity);
        void Add(JurorStage entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
