/*
 * Declares the Jurisdiction service contract: GetAll, GetAllAndUpdateDBCopy, Modify,
 * ModifyAndUpdateDBCopy, Add, Delete, ById, and Init receiving the logged-in user id.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IJurisdictionService
    {
        List<Jurisdiction> GetAll();
        List<Jurisdiction> GetAllAndUpdateDBCopy();
        Jurisdiction ModifyAndUpdateDBCopy(Jurisdiction entity);
        Jurisdiction Modify(Jurisdiction entity);
        void Delete(Jurisdiction entity);
        Jurisdiction Add(Jurisdiction entity);
        Jurisdiction ById(long Id);
        void Init(long loggedinUserId);
    }
}
