/*
 * Exposes document types through their repository and saves the unit of work after every write, so
 * each write call is a separate commit. Init forwards the user id to the repository.
 * ModifyAndUpdateDBCopy saves and then refreshes the entity's DB copy, restoring the copy taken
 * before the write and rethrowing if the save or the refresh fails.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class DocumentTypeService : IDocumentTypeService
    {
        private IDocumentTypeRepository _repository;
        private long _loggedinUserId;
            
        public DocumentTypeService(IDocumentTypeRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<DocumentType> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// UpdateDBCopy is applied to each document type as it is loaded and before it is returned;
        /// an empty result is returned untouched.
        /// </summary>
        public List<DocumentType> GetAllAndUpdateDBCopy()
        {
            List<DocumentType> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public DocumentType ModifyAndUpdateDBCopy(DocumentType entity)
        {
            
            // The DB copy is cloned with Copy() before the add or modify, so the catch can put it
            // back; a null DBSynch makes a null snapshot.
            DocumentType previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 treats the document type as new and adds it; any other Id updates it. Failures
            // in these calls happen before the try and so skip the restore.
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
                // If Save or UpdateDBCopy throws, DBSynch goes back to the snapshot and the
                // original exception is rethrown.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// The same Id-based branch as above, with no DB copy work, so a failing Save propagates
        /// directly.
        /// </summary>
        public DocumentType Modify(DocumentType entity)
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

        /// <summary>
        /// Delete commits straight away with its own save.
        /// </summary>
        public void Delete(DocumentType entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public DocumentType Add(DocumentType entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public DocumentType ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
