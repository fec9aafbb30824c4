/*
 * Declares CRUD operations for CloseOut entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface ICloseOutService
    {
        List<CloseOut> GetAll();
        List<CloseOut> GetAllAndUpdateDBCopy();
        CloseOut ModifyAndUpdateDBCopy(CloseOut entity);
        CloseOut Modify(CloseOut entity);
        void Delete(CloseOut entity);
        CloseOut Add(CloseOut entity);
        CloseOut ById(long Id);
        void Init(long loggedinUserId);
    }
}
