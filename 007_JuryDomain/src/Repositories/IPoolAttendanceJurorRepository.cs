/*
 * Contract for PoolAttendanceJuror records: list all, fetch by id, add, modify and delete, plus
 * Init taking the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPoolAttendanceJurorRepository
    {
        List<PoolAttendanceJuror> GetAll();
        PoolAttendanceJuror ById(long Id);

        void Modify(PoolAttendanceJuror entity);
        void Delete(PoolAttendanceJuror entity);
        void Add(PoolAttendanceJuror entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
