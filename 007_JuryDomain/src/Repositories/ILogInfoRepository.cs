/*
 * Contract for LogInfo entries: list all, fetch by id, add, modify and delete, with Init taking
 * the logged-in user's id, a current-time query and a unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface ILogInfoRepository
    {
        List<LogInfo> GetAll();
        LogInfo ById(long Id);

        void Modify(LogInfo entity);
        void Delete(LogInfo entity);
        void Add(LogInfo entity);

        void Init(long loggedinUserId);
        DateTime GetCurrentDateTime();
        IUnitofWork UnitofWork { get; }
    }
}
