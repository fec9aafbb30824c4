/*
 * Contract for Right records: list all, fetch by id, add, modify and delete, with Init taking the
 * logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IRightRepository
    {
        List<Right> GetAll();
        Right ById(long Id);

        void Modify(Right entity);
        void Delete(Right entity);
        void Add(Right entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
