/*
 * Contract for UserPreference records: list all, fetch by id, add, modify and delete, plus Init
 * taking the logged-in user's id, a current-time query and a unit-of-work property for callers.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IUserPreferenceRepository
    {
        List<UserPreference> GetAll();
        UserPreference ById(long Id);

        void Modify(UserPreference entity);
        void Delete(UserPreference entity);
        void Add(UserPreference entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
