/*
 * Declares the FeeDisbursement service contract: listing, listing with DB-copy refresh, modify
 * with and without DB-copy refresh, add, delete, lookup by id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IFeeDisbursementService
    {
        List<FeeDisbursement> GetAll();
        List<FeeDisbursement> GetAllAndUpdateDBCopy();
        FeeDisbursement ModifyAndUpdateDBCopy(FeeDisbursement entity);
        FeeDisbursement Modify(FeeDisbursement entity);
        void Delete(FeeDisbursement entity);
        FeeDisbursement Add(FeeDisbursement entity);
        FeeDisbursement ById(long Id);
        void Init(long loggedinUserId);
    }
}
