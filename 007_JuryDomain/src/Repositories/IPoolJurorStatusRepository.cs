/*
 * Contract for PoolJurorStatus lookup records: list all, fetch by id, add, modify and delete, plus
 * Init taking the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPoolJurorStatusRepository
    {
        List<PoolJurorStatus> GetAll();
        PoolJurorStatus ById(long Id);

        void Modify(PoolJurorStatus entity);
        void Delete(PoolJurorStatus entity);
        void Add(PoolJurorStatus entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
