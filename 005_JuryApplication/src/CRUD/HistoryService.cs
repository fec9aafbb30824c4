/*
 * Provides CRUD for history entries over a repository and commits each add, modify or delete with
 * its own unit-of-work save. Init sends the user id to the repository. ModifyAndUpdateDBCopy saves
 * an entry, refreshes its DB copy, and if saving fails puts back the copy captured before the
 * write, then rethrows.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class HistoryService : IHistoryService
    {
        private IHistoryRepository _repository;
        private long _loggedinUserId;
            
        public HistoryService(IHistoryRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<History> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Each history entry gets UpdateDBCopy before the list is returned; with an empty list
        /// nothing is called.
        /// </summary>
        public List<History> GetAllAndUpdateDBCopy()
        {
            List<History> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public History ModifyAndUpdateDBCopy(History entity)
        {
            
            // A Copy() of the current DB copy is taken before the write so it can be restored
            // after a failure; it is null if DBSynch is null.
            History previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 leads to Add and a stored Id leads to Modify; both run before the try, so their
            // exceptions skip the restore.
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
                // Whether the failure came from Save or from UpdateDBCopy, the snapshot is
                // restored and the exception is rethrown with its stack.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Makes the same add-or-modify choice, without any DB copy handling.
        /// </summary>
        public History Modify(History entity)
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
        /// Delete commits on its own through an immediate save.
        /// </summary>
        public void Delete(History entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public History Add(History entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public History ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
