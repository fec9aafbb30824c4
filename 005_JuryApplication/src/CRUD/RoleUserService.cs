using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class RoleUserService : IRoleUserService
    {
        private IRoleUserRepository _repository;
        private long _loggedinUserId;

        public RoleUserService(IRoleUserRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<RoleUser> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<RoleUser> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public RoleUser ModifyAndUpdateDBCopy(RoleUser entity)
        {
            // Snapshot taken before the change. It is null when DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means a new role-user link, which is added; otherwise it is modified.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            // A failure in Add or Modify happens before this block, so DBSynch needs no restore
            // then.
            try
            {
                _repository.UnitofWork.Save();
                // Refreshed only after a successful Save.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Put back the old snapshot and rethrow. The edited values stay on the entity.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public RoleUser Modify(RoleUser entity)
        {
            // Same Id rule, but DBSynch is not touched.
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
        public void Delete(RoleUser entity)
        {
            // Saved at once, so each delete is committed by itself.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public RoleUser Add(RoleUser entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public RoleUser ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
