using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class PoolTypeService : IPoolTypeService
    {
        private IPoolTypeRepository _repository;
        private long _loggedinUserId;

        public PoolTypeService(IPoolTypeRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<PoolType> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<PoolType> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public PoolType ModifyAndUpdateDBCopy(PoolType entity)
        {
            // Snapshot of the last saved state, taken before Add or Modify runs, so a failed save
            // can put it back. When DBSynch is null the snapshot is null too.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 marks a record not yet stored, so it goes to Add; any other Id goes to
            // Modify.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            // Add and Modify run outside the try, so if they throw, DBSynch is left as it was and
            // nothing needs restoring.
            try
            {
                _repository.UnitofWork.Save();
                // The copy is refreshed only after Save returns, so DBSynch always holds the state
                // last written to the store.
                entity.UpdateDBCopy();
            }
            catch
            {
                // On a failed save the entity keeps its edited values but gets back the earlier
                // snapshot, and the error is rethrown to the caller.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public PoolType Modify(PoolType entity)
        {
            // Same Id rule as ModifyAndUpdateDBCopy, but DBSynch is not touched here, either on
            // success or on failure.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            _repository.UnitofWork.Save();
            return entity;
        }

        ///<summary>
        ///Deletes an object and saves it to the DB
        ///<summary>
        public void Delete(PoolType entity)
        {
            // Save runs right after each change, so every call is written on its own and is not
            // batched with others.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public PoolType Add(PoolType entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public PoolType ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
