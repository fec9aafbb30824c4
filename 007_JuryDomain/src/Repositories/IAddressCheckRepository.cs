/*
 * Contract for an AddressCheck store: list, fetch by Id, add, modify and delete, plus its unit of
 * work and current time.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
  public interface IAddressCheckRepository
  {
    List<AddressCheck> GetAll();
    void Modify(AddressCheck entity);
    void Delete(AddressCheck entity);
    void Add(AddressCheck entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    AddressCheck ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
