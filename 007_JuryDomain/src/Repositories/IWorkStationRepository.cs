/*
 * Gives WorkStation entities the same contract shape: CRUD members keyed by a long id, an
 * IUnitofWork property, Init for the logged-in user, and GetCurrentDateTime.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
    public interface IWorkStationRepository
    {
        List<WorkStation> GetAll();
        void Modify(WorkStation entity);
        void Delete(WorkStation entity);
        void Add(WorkStation entity);
        WorkStation ById(long Id);

        Jury.Domain.UnitofWork.IUnitofWork UnitofWork { get; }
        void Init(long loggedinUserId);

        DateTime GetCurrentDateTime();
    }
}
