/*
 * Contract for a DocumentType store: list, look up by Id, add, modify and delete, plus its unit of
 * work and current time.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
  public interface IDocumentTypeRepository
  {
    List<DocumentType> GetAll();
    void Modify(DocumentType entity);
    void Delete(DocumentType entity);
    void Add(DocumentType entity);
    IUnitofWork UnitofWork { get; }
    void Init(long loggedinUserId);
    DocumentType ById(long Id);

    DateTime GetCurrentDateTime();
  }
}
