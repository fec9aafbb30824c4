/*
 * Provides CRUD access to ZipCode entities through an IZipCodeRepository, committing each write
 * with UnitofWork.Save inside the same call. GetAllAndUpdateDBCopy and ModifyAndUpdateDBCopy align
 * each entity's DBSynch snapshot with what was last loaded or saved, restoring the earlier
 * snapshot when a save fails. Init records the logged-in user id and hands it to the repository as
 * well.
 */
using System.Collections.Generic;

using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class ZipCodeService : IZipCodeService
    {
        private IZipCodeRepository _repository;
        private long _loggedinUserId;
        
        public ZipCodeService(IZipCodeRepository repository)
        {
            _repository = repository;
        }
        public void Init(long loggedinUserId)
        {
           _loggedinUserId = loggedinUserId;
           _repository.Init(loggedinUserId);
        }
        
        public List<ZipCode> GetAll()
        {
            return _repository.GetAll();
        }
        public List<ZipCode> GetAllAndUpdateDBCopy()
        {
            var entities = _repository.GetAll();
            entities.ForEach(t => t.UpdateDBCopy());
            return entities;
        }
        public ZipCode ModifyAndUpdateDBCopy(ZipCode entity)
        {
            var oldObj = entity.DBSynch?.Copy();

            // Id 0 means a new ZipCode and is added; a nonzero Id is treated as existing and
            // modified. Only Save sits inside the try.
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
                entity.DBSynch = oldObj;
                throw;
            }
        }
      public ZipCode Modify(ZipCode entity)
        {
            if(entity.Id==0)
                _repository.Add(entity);
            else
                _repository.Modify(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public void Delete(ZipCode entity)
        {
            // The delete is staged on the repository and committed immediately by Save.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public ZipCode Add(ZipCode entity)
        {
            // Adds regardless of Id, unlike Modify; the same instance passed in is returned after
            // Save.
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public ZipCode ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
