/*
 * Declares CRUD operations for JurorStatus entities, including AndUpdateDBCopy variants of list
 * and modify, lookup by long id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IJurorStatusService
    {
        List<JurorStatus> GetAll();
        List<JurorStatus> GetAllAndUpdateDBCopy();
        JurorStatus ModifyAndUpdateDBCopy(JurorStatus entity);
        JurorStatus Modify(JurorStatus entity);
        void Delete(JurorStatus entity);
        JurorStatus Add(JurorStatus entity);
        JurorStatus ById(long Id);
        void Init(long loggedinUserId);
    }
}
