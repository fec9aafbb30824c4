/*
 * Wraps the fee repository so each add, modify or delete commits at once through the unit of work.
 * Init gives the user id to the repository. ModifyAndUpdateDBCopy saves a fee and then refreshes
 * its DB copy; if that fails it restores the old copy, clears the Fee reference on unsaved child
 * disbursements that already carry a fee id, and rethrows.
 */
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class FeeService : IFeeService
    {
        private IFeeRepository _repository;
        private long _loggedinUserId;
            
        public FeeService(IFeeRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<Fee> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Calls UpdateDBCopy on every fee in the loaded list before the list is returned.
        /// </summary>
        public List<Fee> GetAllAndUpdateDBCopy()
        {
            List<Fee> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public Fee ModifyAndUpdateDBCopy(Fee entity)
        {
            
            // The snapshot made with Copy() before the write allows the catch to restore the
            // earlier state; it is null if DBSynch is null.
            Fee previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 is treated as new and added, and any other Id is modified; failures in these
            // calls are not caught here.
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
                // FeeId is nullable, and GetValueOrDefault maps null to 0, so only unsaved
                // disbursements (Id 0) with a FeeId above 0 are matched; for example, FeeId 3 gets
                // Fee = null, while FeeId null or 0 keeps its Fee reference.
                entity.FeeDisbursements.Where(t => t.Id == 0 && t.FeeId.GetValueOrDefault( ) > 0).ToList().ForEach(t => t.Fee = null);
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Same Id-based add-or-modify, with no DB copy or child cleanup.
        /// </summary>
        public Fee Modify(Fee entity)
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

        public void Delete(Fee entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public Fee Add(Fee entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Fee ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
