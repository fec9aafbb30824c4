/*
 * Contract for RoleUser records: list all, fetch by id, add, modify and delete, plus Init taking
 * the logged-in user's id, a current-time query and a unit-of-work property.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IRoleUserRepository
    {
        List<RoleUser> GetAll();
        RoleUser ById(long Id);

        void Modify(RoleUser entity);
        void Delete(RoleUser entity);
        void Add(RoleUser entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
