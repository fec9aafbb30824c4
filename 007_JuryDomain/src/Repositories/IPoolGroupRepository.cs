/*
 * Contract for PoolGroup records: list all, fetch by id, add, modify and delete, plus Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPoolGroupRepository
    {
        List<PoolGroup> GetAll();
        PoolGroup ById(long Id);

        void Modify(PoolGroup entity);
        void Delete(PoolGroup entity);
        void Add(PoolGroup entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
