/*
 * Contract for Document storage: list, find by Id, add, modify, delete, plus unit of work and
 * current time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface IDocumentRepository
  {
    List<Document> GetAll();
    void Modify(Document entity);
    void Delete(Document entity);
    void Add(Document entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    Document ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
