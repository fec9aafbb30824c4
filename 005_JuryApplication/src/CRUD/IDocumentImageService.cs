/*
 * Declares the DocumentImage service contract: GetAll, GetAllAndUpdateDBCopy, Modify,
 * ModifyAndUpdateDBCopy, Add, Delete, ById, and Init receiving the logged-in user id.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IDocumentImageService
    {
        List<DocumentImage> GetAll();
        List<DocumentImage> GetAllAndUpdateDBCopy();
        DocumentImage ModifyAndUpdateDBCopy(DocumentImage entity);
        DocumentImage Modify(DocumentImage entity);
        void Delete(DocumentImage entity);
        DocumentImage Add(DocumentImage entity);
        DocumentImage ById(long Id);
        void Init(long loggedinUserId);
    }
}
