/*
 * Declares the PanelAttendance service contract: listing, listing with DB-copy refresh, modify
 * with and without DB-copy refresh, add, delete, lookup by id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IPanelAttendanceService
    {
        List<PanelAttendance> GetAll();
        List<PanelAttendance> GetAllAndUpdateDBCopy();
        PanelAttendance ModifyAndUpdateDBCopy(PanelAttendance entity);
        PanelAttendance Modify(PanelAttendance entity);
        void Delete(PanelAttendance entity);
        PanelAttendance Add(PanelAttendance entity);
        PanelAttendance ById(long Id);
        void Init(long loggedinUserId);
    }
}
