/*
 * Declares CRUD operations for CourtRoom entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface ICourtRoomService
    {
        List<CourtRoom> GetAll();
        List<CourtRoom> GetAllAndUpdateDBCopy();
        CourtRoom ModifyAndUpdateDBCopy(CourtRoom entity);
        CourtRoom Modify(CourtRoom entity);
        void Delete(CourtRoom entity);
        CourtRoom Add(CourtRoom entity);
        CourtRoom ById(long Id);
        void Init(long loggedinUserId);
    }
}
