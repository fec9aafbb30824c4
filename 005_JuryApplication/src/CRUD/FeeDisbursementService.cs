/*
 * Manages fee disbursements through a repository, saving the unit of work right after each add,
 * modify or delete. Init passes the user id to the repository. The DBCopy methods also keep each
 * entity's DB copy current: loading refreshes the copy of every item, and ModifyAndUpdateDBCopy
 * refreshes it after a good save or restores the copy taken before the write when the save fails.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class FeeDisbursementService : IFeeDisbursementService
    {
        private IFeeDisbursementRepository _repository;
        private long _loggedinUserId;
            
        public FeeDisbursementService(IFeeDisbursementRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<FeeDisbursement> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Each fee disbursement loaded has UpdateDBCopy called on it before the list is returned;
        /// an empty list is returned as is.
        /// </summary>
        public List<FeeDisbursement> GetAllAndUpdateDBCopy()
        {
            List<FeeDisbursement> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public FeeDisbursement ModifyAndUpdateDBCopy(FeeDisbursement entity)
        {
            
            // A Copy() snapshot is taken before writing, so the catch block can restore the
            // earlier DB copy; when DBSynch is null the snapshot is null too.
            FeeDisbursement previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 sends the entity to Add and any other Id to Modify; since both run before the
            // try, their exceptions reach the caller without a restore.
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
                // Restores the snapshot whenever Save or UpdateDBCopy throws, then rethrows
                // unchanged.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// The same add-or-modify rule, minus snapshot and refresh.
        /// </summary>
        public FeeDisbursement Modify(FeeDisbursement entity)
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

        public void Delete(FeeDisbursement entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        /// <summary>
        /// Adds and commits at once, returning the instance that was passed in.
        /// </summary>
        public FeeDisbursement Add(FeeDisbursement entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public FeeDisbursement ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
