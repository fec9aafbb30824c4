/*
 * Routes close-out records through their repository, saving the unit of work after every add,
 * modify or delete so that each call commits by itself. Init passes the user id down to the
 * repository. The DBCopy variants also keep the entity's DB copy in step: after a successful save
 * it is refreshed, and after a failure the copy taken before the write is restored and the
 * exception is rethrown.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class CloseOutService : ICloseOutService
    {
        private ICloseOutRepository _repository;
        private long _loggedinUserId;
            
        public CloseOutService(ICloseOutRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<CloseOut> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Refreshes the DB copy of each loaded close-out before returning; nothing happens for an
        /// empty list.
        /// </summary>
        public List<CloseOut> GetAllAndUpdateDBCopy()
        {
            List<CloseOut> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public CloseOut ModifyAndUpdateDBCopy(CloseOut entity)
        {
            
            // The Copy() snapshot must be taken before the write so that a failed save can restore
            // it; a null DBSynch yields null.
            CloseOut previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // New entities carry Id 0 and are added; stored ones are modified. Failures here
            // happen before the try, so they do not reach the restore.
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
                // Restores the earlier DB copy if Save or UpdateDBCopy throws, and rethrows with
                // the original stack.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// The same add-or-modify branch as above, with no snapshot and no refresh.
        /// </summary>
        public CloseOut Modify(CloseOut entity)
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

        public void Delete(CloseOut entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        /// <summary>
        /// Adds and saves at once, returning the caller's own instance.
        /// </summary>
        public CloseOut Add(CloseOut entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public CloseOut ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
