/*
 * Declares the AddressCheck service contract: list, list with DB-copy refresh, add, modify,
 * delete, lookup by id, and Init taking the logged-in user id.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IAddressCheckService
    {
        List<AddressCheck> GetAll();
        List<AddressCheck> GetAllAndUpdateDBCopy();
        AddressCheck ModifyAndUpdateDBCopy(AddressCheck entity);
        AddressCheck Modify(AddressCheck entity);
        void Delete(AddressCheck entity);
        AddressCheck Add(AddressCheck entity);
        AddressCheck ById(long Id);
        void Init(long loggedinUserId);
    }
}
