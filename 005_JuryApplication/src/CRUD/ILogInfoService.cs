/*
 * Declares the LogInfo service contract: list, DB-copy refreshing variants, add, modify, delete,
 * lookup by id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface ILogInfoService
    {
        List<LogInfo> GetAll();
        List<LogInfo> GetAllAndUpdateDBCopy();
        LogInfo ModifyAndUpdateDBCopy(LogInfo entity);
        LogInfo Modify(LogInfo entity);
        void Delete(LogInfo entity);
        LogInfo Add(LogInfo entity);
        LogInfo ById(long Id);
        void Init(long loggedinUserId);
    }
}
