/*
 * Declares the DocumentType service contract: GetAll, GetAllAndUpdateDBCopy, Modify,
 * ModifyAndUpdateDBCopy, Add, Delete, ById, and Init receiving the logged-in user id.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IDocumentTypeService
    {
        List<DocumentType> GetAll();
        List<DocumentType> GetAllAndUpdateDBCopy();
        DocumentType ModifyAndUpdateDBCopy(DocumentType entity);
        DocumentType Modify(DocumentType entity);
        void Delete(DocumentType entity);
        DocumentType Add(DocumentType entity);
        DocumentType ById(long Id);
        void Init(long loggedinUserId);
    }
}
