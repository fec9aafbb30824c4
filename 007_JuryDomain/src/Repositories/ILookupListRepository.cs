/*
 * Contract for LookupList records: list all, fetch by id, add, modify and delete, plus Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface ILookupListRepository
    {
        List<LookupList> GetAll();
        LookupList ById(long Id);

        void Modify(LookupList entity);
        void Delete(LookupList entity);
        void Add(LookupList entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
