/*
 * Contract for History storage: list, find by Id, add, modify, delete, plus unit of work and
 * current time.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
  public interface IHistoryRepository
  {
    List<History> GetAll();
    void Modify(History entity);
    void Delete(History entity);
    void Add(History entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    History ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
