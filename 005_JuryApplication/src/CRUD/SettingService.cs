using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class SettingService : ISettingService
    {
        private ISettingRepository _repository;
        private long _loggedinUserId;

        public SettingService(ISettingRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<Setting> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<Setting> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public Setting ModifyAndUpdateDBCopy(Setting entity)
        {
            // Snapshot taken before the change. It is null when DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means a new setting, which is added; a nonzero Id is modified.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            // Add and Modify sit outside the try, so a failure there leaves DBSynch unchanged.
            try
            {
                _repository.UnitofWork.Save();
                // Refreshed only after a successful Save.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Restore the pre-save snapshot and rethrow.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public Setting Modify(Setting entity)
        {
            // Same Id rule, but no DBSynch handling.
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
        public void Delete(Setting entity)
        {
            // Saved at once, so each delete is committed by itself.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public Setting Add(Setting entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Setting ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
