/*
 * Exposes create, read, update and delete operations for VersionInfo entities over an
 * IVersionInfoRepository. Every write method commits at once by calling the repository's
 * UnitofWork.Save, so each call is its own save. The AndUpdateDBCopy methods also refresh each
 * entity's DBSynch snapshot after loading or saving.
 */
using System.Collections.Generic;

using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class VersionInfoService : IVersionInfoService
    {
        private IVersionInfoRepository _repository;
        private long _loggedinUserId;
        
        public VersionInfoService(IVersionInfoRepository repository)
        {
            _repository = repository;
        }
        public void Init(long loggedinUserId)
        {
           _loggedinUserId = loggedinUserId;
           _repository.Init(loggedinUserId);
        }
        
        public List<VersionInfo> GetAll()
        {
            return _repository.GetAll();
        }
        public List<VersionInfo> GetAllAndUpdateDBCopy()
        {
            // Each loaded entity has its DBSynch snapshot refreshed before the list is returned.
            var entities = _repository.GetAll();
            entities.ForEach(t => t.UpdateDBCopy());
            return entities;
        }
        public VersionInfo ModifyAndUpdateDBCopy(VersionInfo entity)
        {
            // Copy of the prior snapshot, put back if Save throws so a failed save leaves DBSynch
            // as it was.
            var oldObj = entity.DBSynch?.Copy();

            if (entity.Id == 0) 
                _repository.Add(entity);
            else 
                _repository.Modify(entity);

            try
            {
                _repository.UnitofWork.Save();
                // Runs only after Save succeeds, so the snapshot is refreshed only with committed
                // values.
                entity.UpdateDBCopy();
                return entity;

            }
            catch
            {
                entity.DBSynch = oldObj;
                throw;
            }
        }
      public VersionInfo Modify(VersionInfo entity)
        {
            if(entity.Id==0)
                _repository.Add(entity);
            else
                _repository.Modify(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public void Delete(VersionInfo entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public VersionInfo Add(VersionInfo entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public VersionInfo ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
