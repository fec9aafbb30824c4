/*
 * Contract for listing, fetching by id, adding, modifying and deleting Judge entities, plus Init
 * with the logged-in user's id, a current-time query and the shared unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IJudgeRepository
    {
        List<Judge> GetAll();
        Judge ById(long Id);

        void Modify(Judge entity);
        void Delete(Judge entity);
        void Add(Judge entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
