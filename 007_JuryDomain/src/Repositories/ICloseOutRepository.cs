/*
 * Contract for CloseOut storage: list, find by Id, add, modify, delete, plus unit of work and
 * current time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface ICloseOutRepository
  {
    List<CloseOut> GetAll();
    void Modify(CloseOut entity);
    void Delete(CloseOut entity);
    void Add(CloseOut entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    CloseOut ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
