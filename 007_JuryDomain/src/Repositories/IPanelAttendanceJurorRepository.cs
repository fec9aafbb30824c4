/*
 * Contract for PanelAttendanceJuror records, one juror's line within panel attendance: list all,
 * fetch by id, add, modify and delete, plus Init with the logged-in user's id, current time and
 * unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPanelAttendanceJurorRepository
    {
        List<PanelAttendanceJuror> GetAll();
        PanelAttendanceJuror ById(long Id);

        void Modify(PanelAttendanceJuror entity);
        void Delete(PanelAttendanceJuror entity);
        void Add(PanelAttendanceJuror entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
