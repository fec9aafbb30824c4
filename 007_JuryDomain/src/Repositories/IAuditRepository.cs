/*
 * Contract for an Audit store: list, look up by Id, add, modify and delete, with a unit of work
 * and current time.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
    public interface IAuditRepository
    {
        List<Audit> GetAll();
        void Modify(Audit entity);
        void Delete(Audit entity);
        void Add(Audit entity);
        IUnitofWork UnitofWork { get; }
        void Init(long loggedinUserId);
        Audit ById(long Id);

        DateTime GetCurrentDateTime();
    }
}
