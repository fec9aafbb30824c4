/*
 * Contract for CaseEvent storage: list, find by Id, add, modify, delete, plus unit of work and
 * current time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface ICaseEventRepository
  {
    List<CaseEvent> GetAll();
    void Modify(CaseEvent entity);
    void Delete(CaseEvent entity);
    void Add(CaseEvent entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    CaseEvent ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
