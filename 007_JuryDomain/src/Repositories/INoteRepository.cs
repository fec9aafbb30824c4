/*
 * Contract for Note records: list all, fetch by id, add, modify and delete, with Init taking the
 * logged-in user's id, a current-time query and a unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface INoteRepository
    {
        List<Note> GetAll();
        Note ById(long Id);

        void Modify(Note entity);
        void Delete(Note entity);
        void Add(Note entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
