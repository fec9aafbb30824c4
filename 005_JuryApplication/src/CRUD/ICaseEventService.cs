/*
 * Declares CRUD operations for CaseEvent entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface ICaseEventService
    {
        List<CaseEvent> GetAll();
        List<CaseEvent> GetAllAndUpdateDBCopy();
        CaseEvent ModifyAndUpdateDBCopy(CaseEvent entity);
        CaseEvent Modify(CaseEvent entity);
        void Delete(CaseEvent entity);
        CaseEvent Add(CaseEvent entity);
        CaseEvent ById(long Id);
        void Init(long loggedinUserId);
    }
}
