/*
 * Contract for a DocumentImage store: list, look up by Id, add, modify and delete, plus its unit
 * of work and current time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface IDocumentImageRepository
  {
    List<DocumentImage> GetAll();
    void Modify(DocumentImage entity);
    void Delete(DocumentImage entity);
    void Add(DocumentImage entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    DocumentImage ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
