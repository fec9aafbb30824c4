/*
 * Declares the Juror service contract: list, DB-copy refreshing variants, add, modify, delete,
 * lookup by id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IJurorService
    {
        List<Juror> GetAll();
        List<Juror> GetAllAndUpdateDBCopy();
        Juror ModifyAndUpdateDBCopy(Juror entity);
        Juror Modify(Juror entity);
        void Delete(Juror entity);
        Juror Add(Juror entity);
        Juror ById(long Id);
        void Init(long loggedinUserId);
    }
}
