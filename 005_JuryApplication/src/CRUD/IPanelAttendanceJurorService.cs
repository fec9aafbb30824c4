/*
 * Declares the PanelAttendanceJuror service contract: listing, listing with DB-copy refresh,
 * modify with and without DB-copy refresh, add, delete, lookup by long id, and Init receiving the
 * logged-in user id.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IPanelAttendanceJurorService
    {
        List<PanelAttendanceJuror> GetAll();
        List<PanelAttendanceJuror> GetAllAndUpdateDBCopy();
        PanelAttendanceJuror ModifyAndUpdateDBCopy(PanelAttendanceJuror entity);
        PanelAttendanceJuror Modify(PanelAttendanceJuror entity);
        void Delete(PanelAttendanceJuror entity);
        PanelAttendanceJuror Add(PanelAttendanceJuror entity);
        PanelAttendanceJuror ById(long Id);
        void Init(long loggedinUserId);
    }
}
