/*
 * Declares the PanelJurorStatus service contract: listing, listing with DB-copy refresh, modify
 * with and without DB-copy refresh, add, delete, lookup by id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IPanelJurorStatusService
    {
        List<PanelJurorStatus> GetAll();
        List<PanelJurorStatus> GetAllAndUpdateDBCopy();
        PanelJurorStatus ModifyAndUpdateDBCopy(PanelJurorStatus entity);
        PanelJurorStatus Modify(PanelJurorStatus entity);
        void Delete(PanelJurorStatus entity);
        PanelJurorStatus Add(PanelJurorStatus entity);
        PanelJurorStatus ById(long Id);
        void Init(long loggedinUserId);
    }
}
