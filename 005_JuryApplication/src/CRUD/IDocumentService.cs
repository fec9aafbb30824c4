/*
 * Declares CRUD operations for Document entities, including AndUpdateDBCopy variants of list and
 * modify, lookup by long id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IDocumentService
    {
        List<Document> GetAll();
        List<Document> GetAllAndUpdateDBCopy();
        Document ModifyAndUpdateDBCopy(Document entity);
        Document Modify(Document entity);
        void Delete(Document entity);
        Document Add(Document entity);
        Document ById(long Id);
        void Init(long loggedinUserId);
    }
}
