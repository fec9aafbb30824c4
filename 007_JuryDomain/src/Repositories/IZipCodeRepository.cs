/*
 * Repeats the shared repository shape for ZipCode entities: listing, add, modify, delete, lookup
 * by long id, the IUnitofWork property, Init and current time.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
    public interface IZipCodeRepository
    {
        List<ZipCode> GetAll();
        void Modify(ZipCode entity);
        void Delete(ZipCode entity);
        void Add(ZipCode entity);
        ZipCode ById(long Id);

        Jury.Domain.UnitofWork.IUnitofWork UnitofWork { get; }
        void Init(long loggedinUserId);

        DateTime GetCurrentDateTime();
    }
}
