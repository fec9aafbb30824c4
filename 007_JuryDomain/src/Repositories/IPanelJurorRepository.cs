/*
 * Contract for PanelJuror records: list all, fetch by id, add, modify and delete, plus Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPanelJurorRepository
    {
        List<PanelJuror> GetAll();
        PanelJuror ById(long Id);

        void Modify(PanelJuror entity);
        void Delete(PanelJuror entity);
        void Add(PanelJuror entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
