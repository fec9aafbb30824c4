/*
 * Declares CRUD operations for GLNumber entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IGLNumberService
    {
        List<GLNumber> GetAll();
        List<GLNumber> GetAllAndUpdateDBCopy();
        GLNumber ModifyAndUpdateDBCopy(GLNumber entity);
        GLNumber Modify(GLNumber entity);
        void Delete(GLNumber entity);
        GLNumber Add(GLNumber entity);
        GLNumber ById(long Id);
        void Init(long loggedinUserId);
    }
}
