/*
 * Contract for PoolJuror records: list all, fetch by id, add, modify and delete, plus Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPoolJurorRepository
    {
        List<PoolJuror> GetAll();
        PoolJuror ById(long Id);

        void Modify(PoolJuror entity);
        void Delete(PoolJuror entity);
        void Add(PoolJuror entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
