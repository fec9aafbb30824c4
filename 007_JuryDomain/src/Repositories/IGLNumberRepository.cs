/*
 * Contract for GLNumber storage: list, find by Id, add, modify, delete, plus unit of work and
 * current time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface IGLNumberRepository
  {
    List<GLNumber> GetAll();
    void Modify(GLNumber entity);
    void Delete(GLNumber entity);
    void Add(GLNumber entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    GLNumber ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
