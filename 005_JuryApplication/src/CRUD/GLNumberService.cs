/*
 * Runs general ledger number records through their repository and saves the unit of work after
 * every write, so each write call commits by itself. Init hands the user id to the repository.
 * ModifyAndUpdateDBCopy adds or modifies by Id, saves, and refreshes the entity's DB copy, and if
 * the save or refresh fails it restores the copy taken beforehand and rethrows.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class GLNumberService : IGLNumberService
    {
        private IGLNumberRepository _repository;
        private long _loggedinUserId;
            
        public GLNumberService(IGLNumberRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<GLNumber> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Every loaded item gets UpdateDBCopy before the list is returned; an empty list passes
        /// straight through.
        /// </summary>
        public List<GLNumber> GetAllAndUpdateDBCopy()
        {
            List<GLNumber> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public GLNumber ModifyAndUpdateDBCopy(GLNumber entity)
        {
            
            // The Copy() is taken before the write because the catch block needs the DB copy as it
            // stood then; a null DBSynch leaves a null snapshot.
            GLNumber previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 means not yet stored, so the item is added; otherwise it is modified.
            // Exceptions here are thrown before the try, so no restore happens.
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
                // Puts the DB copy back to the snapshot if Save or UpdateDBCopy throws, and
                // rethrows the original exception.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// The same branch on Id, with no snapshot and no refresh.
        /// </summary>
        public GLNumber Modify(GLNumber entity)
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

        public void Delete(GLNumber entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        /// <summary>
        /// Commits immediately and returns the caller's instance.
        /// </summary>
        public GLNumber Add(GLNumber entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public GLNumber ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
