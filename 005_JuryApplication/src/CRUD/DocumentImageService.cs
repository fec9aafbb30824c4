/*
 * Provides CRUD for document images over a repository, committing the unit of work after each add,
 * modify or delete. Init passes the logged-in user id to the repository. GetAllAndUpdateDBCopy
 * refreshes the DB copy of every image it loads, and ModifyAndUpdateDBCopy saves an image,
 * refreshes its DB copy, and on failure restores the DB copy that was in place before the write.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class DocumentImageService : IDocumentImageService
    {
        private IDocumentImageRepository _repository;
        private long _loggedinUserId;
            
        public DocumentImageService(IDocumentImageRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<DocumentImage> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Every image in the list gets UpdateDBCopy before the list is returned; an empty list
        /// needs no work.
        /// </summary>
        public List<DocumentImage> GetAllAndUpdateDBCopy()
        {
            List<DocumentImage> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public DocumentImage ModifyAndUpdateDBCopy(DocumentImage entity)
        {
            
            // The Copy() of DBSynch is taken before the add or modify, so the pre-write state
            // survives a failed save; a null DBSynch gives null.
            DocumentImage previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 means the image is new and is added; a non-zero Id means an update. Throws from
            // these calls happen before the try, so no restore follows.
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
                // Runs when Save or UpdateDBCopy throws: it puts the snapshot back and rethrows
                // the original exception.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Picks Add or Modify by Id in the same way, but leaves the DB copy alone.
        /// </summary>
        public DocumentImage Modify(DocumentImage entity)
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

        public void Delete(DocumentImage entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        /// <summary>
        /// Saves immediately and returns the same image object that was passed in.
        /// </summary>
        public DocumentImage Add(DocumentImage entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public DocumentImage ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
