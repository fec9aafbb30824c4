/*
 * Contract for CourtRoom storage: list, find by Id, add, modify, delete, plus unit of work and
 * current time.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
  public interface ICourtRoomRepository
  {
    List<CourtRoom> GetAll();
    void Modify(CourtRoom entity);
    void Delete(CourtRoom entity);
    void Add(CourtRoom entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    CourtRoom ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
