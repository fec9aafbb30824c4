/*
 * Serves WorkStation entities by delegating to an IWorkStationRepository and saving through its
 * UnitofWork. Reads go straight to the repository; Add, Modify, Delete and ModifyAndUpdateDBCopy
 * each call Save before returning. The DBSynch snapshot is refreshed only after a successful save
 * and restored from a copy when the save throws.
 */
using System.Collections.Generic;

using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class WorkStationService : IWorkStationService
    {
        private IWorkStationRepository _repository;
        private long _loggedinUserId;
        
        public WorkStationService(IWorkStationRepository repository)
        {
            _repository = repository;
        }
        /// <summary>
        /// Stores the logged-in user id and passes the same id on to the repository.
        /// </summary>
        public void Init(long loggedinUserId)
        {
           _loggedinUserId = loggedinUserId;
           _repository.Init(loggedinUserId);
        }
        
        public List<WorkStation> GetAll()
        {
            return _repository.GetAll();
        }
        public List<WorkStation> GetAllAndUpdateDBCopy()
        {
            var entities = _repository.GetAll();
            entities.ForEach(t => t.UpdateDBCopy());
            return entities;
        }
        public WorkStation ModifyAndUpdateDBCopy(WorkStation entity)
        {
            var oldObj = entity.DBSynch?.Copy();

            if (entity.Id == 0) 
                _repository.Add(entity);
            else 
                _repository.Modify(entity);

            try
            {
                _repository.UnitofWork.Save();
                entity.UpdateDBCopy();
                return entity;

            }
            catch
            {
                // Restores the pre-save snapshot, then rethrows the original exception.
                entity.DBSynch = oldObj;
                throw;
            }
        }
      public WorkStation Modify(WorkStation entity)
        {
            // Unlike ModifyAndUpdateDBCopy, this neither copies nor refreshes DBSynch: Id 0 is
            // added, any other Id is modified, and Save follows.
            if(entity.Id==0)
                _repository.Add(entity);
            else
                _repository.Modify(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public void Delete(WorkStation entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public WorkStation Add(WorkStation entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public WorkStation ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
