/*
 * Declares CRUD operations for JudgeUser entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IJudgeUserService
    {
        List<JudgeUser> GetAll();
        List<JudgeUser> GetAllAndUpdateDBCopy();
        JudgeUser ModifyAndUpdateDBCopy(JudgeUser entity);
        JudgeUser Modify(JudgeUser entity);
        void Delete(JudgeUser entity);
        JudgeUser Add(JudgeUser entity);
        JudgeUser ById(long Id);
        void Init(long loggedinUserId);
    }
}
