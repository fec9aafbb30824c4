/*
 * Contract for Setting records: list all, fetch by id, add, modify and delete, with Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface ISettingRepository
    {
        List<Setting> GetAll();
        Setting ById(long Id);

        void Modify(Setting entity);
        void Delete(Setting entity);
        void Add(Setting entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
