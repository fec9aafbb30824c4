/*
 * Declares CRUD operations for PanelJuror entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and Init for the logged-in user.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IPanelJurorService
    {
        List<PanelJuror> GetAll();
        List<PanelJuror> GetAllAndUpdateDBCopy();
        PanelJuror ModifyAndUpdateDBCopy(PanelJuror entity);
        PanelJuror Modify(PanelJuror entity);
        void Delete(PanelJuror entity);
        PanelJuror Add(PanelJuror entity);
        PanelJuror ById(long Id);
        void Init(long loggedinUserId);
    }
}
