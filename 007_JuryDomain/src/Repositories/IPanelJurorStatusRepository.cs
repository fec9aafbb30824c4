/*
 * Contract for PanelJurorStatus lookup records: list all, fetch by id, add, modify and delete,
 * plus Init taking the logged-in user's id, a current-time query and a unit-of-work property for
 * callers.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPanelJurorStatusRepository
    {
        List<PanelJurorStatus> GetAll();
        PanelJurorStatus ById(long Id);

        void Modify(PanelJurorStatus entity);
        void Delete(PanelJurorStatus entity);
        void Add(PanelJurorStatus entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
