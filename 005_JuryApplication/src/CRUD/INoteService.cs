/*
 * Declares the Note service contract: list, DB-copy refreshing variants, add, modify, delete,
 * lookup by id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface INoteService
    {
        List<Note> GetAll();
        List<Note> GetAllAndUpdateDBCopy();
        Note ModifyAndUpdateDBCopy(Note entity);
        Note Modify(Note entity);
        void Delete(Note entity);
        Note Add(Note entity);
        Note ById(long Id);
        void Init(long loggedinUserId);
    }
}
