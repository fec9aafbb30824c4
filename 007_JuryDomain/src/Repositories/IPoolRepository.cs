/*
 * Contract for Pool entities: list all, fetch by id, add, modify and delete, with Init taking the
 * logged-in user's id, a current-time query and a unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPoolRepository
    {
        List<Pool> GetAll();
        Pool ById(long Id);

        void Modify(Pool entity);
        void Delete(Pool entity);
        void Add(Pool entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
