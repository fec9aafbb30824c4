/*
 * Declares the History service contract: list, DB-copy refreshing variants, add, modify, delete,
 * lookup by id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IHistoryService
    {
        List<History> GetAll();
        List<History> GetAllAndUpdateDBCopy();
        History ModifyAndUpdateDBCopy(History entity);
        History Modify(History entity);
        void Delete(History entity);
        History Add(History entity);
        History ById(long Id);
        void Init(long loggedinUserId);
    }
}
