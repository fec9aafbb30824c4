/*
 * Declares CRUD operations for JurorStage entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IJurorStageService
    {
        List<JurorStage> GetAll();
        List<JurorStage> GetAllAndUpdateDBCopy();
        JurorStage ModifyAndUpdateDBCopy(JurorStage entity);
        JurorStage Modify(JurorStage entity);
        void Delete(JurorStage entity);
        JurorStage Add(JurorStage entity);
        JurorStage ById(long Id);
        void Init(long loggedinUserId);
    }
}
