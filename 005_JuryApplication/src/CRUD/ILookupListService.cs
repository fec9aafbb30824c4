/*
 * Declares CRUD operations for LookupList entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface ILookupListService
    {
        List<LookupList> GetAll();
        List<LookupList> GetAllAndUpdateDBCopy();
        LookupList ModifyAndUpdateDBCopy(LookupList entity);
        LookupList Modify(LookupList entity);
        void Delete(LookupList entity);
        LookupList Add(LookupList entity);
        LookupList ById(long Id);
        void Init(long loggedinUserId);
    }
}
