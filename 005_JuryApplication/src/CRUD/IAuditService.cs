/*
 * Declares the Audit service contract: list, DB-copy refreshing variants, add, modify, delete,
 * lookup by id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IAuditService
    {
        List<Audit> GetAll();
        List<Audit> GetAllAndUpdateDBCopy();
        Audit ModifyAndUpdateDBCopy(Audit entity);
        Audit Modify(Audit entity);
        void Delete(Audit entity);
        Audit Add(Audit entity);
        Audit ById(long Id);
        void Init(long loggedinUserId);
    }
}
