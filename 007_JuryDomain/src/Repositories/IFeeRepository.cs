/*
 * Contract for Fee storage: list, find by Id, add, modify, delete, plus unit of work and time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface IFeeRepository
  {
    List<Fee> GetAll();
    void Modify(Fee entity);
    void Delete(Fee entity);
    void Add(Fee entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    Fee ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
