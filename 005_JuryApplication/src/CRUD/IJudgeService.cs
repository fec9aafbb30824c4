/*
 * Declares the Judge service contract: list, DB-copy refreshing variants, add, modify, delete,
 * lookup by id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IJudgeService
    {
        List<Judge> GetAll();
        List<Judge> GetAllAndUpdateDBCopy();
        Judge ModifyAndUpdateDBCopy(Judge entity);
        Judge Modify(Judge entity);
        void Delete(Judge entity);
        Judge Add(Judge entity);
        Judge ById(long Id);
        void Init(long loggedinUserId);
    }
}
