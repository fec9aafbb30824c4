/*
 * Contract for Juror entities: list all, fetch by id, add, modify and delete, with Init taking the
 * logged-in user's id, a current-time query and a unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IJurorRepository
    {
        List<Juror> GetAll();
        Juror ById(long Id);

        void Modify(Juror entity);
        void Delete(Juror entity);
        void Add(Juror entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
