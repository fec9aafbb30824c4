/*
 * Contract for JudgeUser records: list all, fetch by id, add, modify and delete, plus Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IJudgeUserRepository
    {
        List<JudgeUser> GetAll();
        JudgeUser ById(long Id);

        void Modify(JudgeUser entity);
        void Delete(JudgeUser entity);
        void Add(JudgeUser entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
