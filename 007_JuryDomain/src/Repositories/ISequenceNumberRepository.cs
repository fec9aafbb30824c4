/*
 * Contract for SequenceNumber records: list all, fetch by id, add, modify and delete, plus Init
 * taking the logged-in user's id, a current-time query and a unit-of-work property for callers.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface ISequenceNumberRepository
    {
        List<SequenceNumber> GetAll();
        SequenceNumber ById(long Id);

        void Modify(SequenceNumber entity);
        void Delete(SequenceNumber entity);
        void Add(SequenceNumber entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
