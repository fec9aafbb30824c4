/*
 * Contract for a FeeDisbursement store: list, look up by Id, add, modify and delete, plus its unit
 * of work and current time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface IFeeDisbursementRepository
  {
    List<FeeDisbursement> GetAll();
    void Modify(FeeDisbursement entity);
    void Delete(FeeDisbursement entity);
    void Add(FeeDisbursement entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    FeeDisbursement ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
