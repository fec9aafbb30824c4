/*
 * Contract for RoleRight records linking roles and rights: list all, fetch by id, add, modify and
 * delete, plus Init taking the logged-in user's id, current time and unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IRoleRightRepository
    {
        List<RoleRight> GetAll();
        RoleRight ById(long Id);

        void Modify(RoleRight entity);
        void Delete(RoleRight entity);
        void Add(RoleRight entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
