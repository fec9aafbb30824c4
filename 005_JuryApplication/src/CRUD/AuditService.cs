/*
 * Gives audit records the same service layer as the other CRUD services: each write is followed
 * straight away by a unit-of-work save, and reads pass through to the repository. Init hands the
 * user id to the repository. ModifyAndUpdateDBCopy saves an entity and then refreshes its DB copy,
 * and if that fails it puts back a snapshot taken before the write and rethrows.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class AuditService : IAuditService
    {
        private IAuditRepository _repository;
        private long _loggedinUserId;
            
        public AuditService(IAuditRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<Audit> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Runs UpdateDBCopy on every loaded audit before the list is returned; an empty result
        /// needs no work.
        /// </summary>
        public List<Audit> GetAllAndUpdateDBCopy()
        {
            List<Audit> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public Audit ModifyAndUpdateDBCopy(Audit entity)
        {
            
            // Copy() is taken before any write so the catch block has the prior DB copy to
            // restore; a null DBSynch stays null.
            Audit previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // An entity with Id 0 is treated as new and added, and any other Id is modified;
            // exceptions from these calls skip the restore because they happen before the try.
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
                // Restores the snapshot if either Save or UpdateDBCopy throws, then rethrows the
                // same exception.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Same Id-based add-or-modify as above, without snapshot or DB copy refresh.
        /// </summary>
        public Audit Modify(Audit entity)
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
        /// Delete and Add both save on their own, so one call equals one commit.
        /// </summary>
        public void Delete(Audit entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public Audit Add(Audit entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Audit ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
