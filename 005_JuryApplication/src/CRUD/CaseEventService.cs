/*
 * Runs create, read, update and delete for case events through a repository and commits each write
 * with its own unit-of-work save. Init forwards the user id to the repository.
 * GetAllAndUpdateDBCopy and ModifyAndUpdateDBCopy also refresh each entity's DB copy; the latter
 * keeps a snapshot of the old copy and restores it if the save or refresh throws.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class CaseEventService : ICaseEventService
    {
        private ICaseEventRepository _repository;
        private long _loggedinUserId;
            
        public CaseEventService(ICaseEventRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<CaseEvent> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Each case event loaded gets UpdateDBCopy before the list is returned; an empty list
        /// passes through unchanged.
        /// </summary>
        public List<CaseEvent> GetAllAndUpdateDBCopy()
        {
            List<CaseEvent> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public CaseEvent ModifyAndUpdateDBCopy(CaseEvent entity)
        {
            
            // Snapshot of the current DB copy, made with Copy() before anything is written; null
            // when DBSynch is null, and restored as null in that case.
            CaseEvent previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 means not yet stored, so the entity is added; otherwise it is modified. Add or
            // Modify throwing skips the restore, since they run before the try.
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
                // Puts the snapshot back when Save or UpdateDBCopy fails, then rethrows the
                // original exception unchanged.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Chooses add or modify by Id in the same way but does no DB copy work, so a failed save
        /// leaves DBSynch alone.
        /// </summary>
        public CaseEvent Modify(CaseEvent entity)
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
        /// Deletes, then saves immediately as a separate commit.
        /// </summary>
        public void Delete(CaseEvent entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public CaseEvent Add(CaseEvent entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public CaseEvent ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
