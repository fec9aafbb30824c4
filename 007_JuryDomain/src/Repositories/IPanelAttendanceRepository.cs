/*
 * Contract for PanelAttendance records: list all, fetch by id, add, modify and delete, plus Init
 * taking the logged-in user's id, a current-time query and a unit-of-work property exposed to
 * callers.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPanelAttendanceRepository
    {
        List<PanelAttendance> GetAll();
        PanelAttendance ById(long Id);

        void Modify(PanelAttendance entity);
        void Delete(PanelAttendance entity);
        void Add(PanelAttendance entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
