/*
 * Wraps the document repository so every write commits through its own unit-of-work save. Init
 * passes the user id on to the repository. ModifyAndUpdateDBCopy saves a document and refreshes
 * its DB copy; on failure it restores the old copy and also clears the Document reference on
 * unsaved child images that already carry a document id.
 */
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class DocumentService : IDocumentService
    {
        private IDocumentRepository _repository;
        private long _loggedinUserId;
            
        public DocumentService(IDocumentRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<Document> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Calls UpdateDBCopy on each loaded document before the list is returned.
        /// </summary>
        public List<Document> GetAllAndUpdateDBCopy()
        {
            List<Document> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public Document ModifyAndUpdateDBCopy(Document entity)
        {
            
            // A Copy() snapshot is taken before writing so it can be restored; it is null if
            // DBSynch is null.
            Document previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 leads to Add and any other Id to Modify; exceptions from these calls skip the
            // catch.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else {
                _repository.Modify(entity);
            }
            try 
            {
                _repository.UnitofWork.Save();
                entity.UpdateDBCopy();  
            }
            catch 
            {
                entity.DBSynch = previousDBCopy;  
                // Images with Id 0 (unsaved) whose DocumentId is above 0 lose their Document
                // reference; for example an image with Id 0 and DocumentId 7 gets Document = null,
                // while one with DocumentId 0 keeps it. ToList turns the query into a List so that
                // List.ForEach can be used.
                entity.DocumentImages.Where(t => t.Id == 0 && t.DocumentId > 0).ToList().ForEach(t => t.Document = null);
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Same add-or-modify choice, without snapshot or child cleanup.
        /// </summary>
        public Document Modify(Document entity)
        {
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else {
                _repository.Modify(entity);
            }
            _repository.UnitofWork.Save();
            return entity;
        }

        public void Delete(Document entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public Document Add(Document entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Document ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
