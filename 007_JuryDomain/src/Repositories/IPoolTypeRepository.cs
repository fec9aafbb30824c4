/*
 * Contract for PoolType records: list all, fetch by id, add, modify and delete, with Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPoolTypeRepository
    {
        List<PoolType> GetAll();
        PoolType ById(long Id);

        void Modify(PoolType entity);
        void Delete(PoolType entity);
        void Add(PoolType entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
