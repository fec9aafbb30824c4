/*
 * Declares add, modify, delete, list and by-id lookup for VersionInfo entities. It also exposes
 * the IUnitofWork, whose only member is Save, plus Init with the user id and a current-time
 * source.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
    public interface IVersionInfoRepository
    {
        List<VersionInfo> GetAll();
        void Modify(VersionInfo entity);
        void Delete(VersionInfo entity);
        void Add(VersionInfo entity);
        VersionInfo ById(long Id);

        Jury.Domain.UnitofWork.IUnitofWork UnitofWork { get; }
        void Init(long loggedinUserId);

        DateTime GetCurrentDateTime();
    }
}
