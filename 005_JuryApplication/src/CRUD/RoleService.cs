using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Jury.Application.CRUD
{
    public class RoleService : IRoleService
    {
        private IRoleRepository _repository;
        private long _loggedinUserId;

        public RoleService(IRoleRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<Role> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<Role> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public Role ModifyAndUpdateDBCopy(Role entity)
        {
            // Snapshot taken before Add or Modify. It is null when DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means a new role, which is added; a nonzero Id is modified.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            try
            {
                // If Save throws, the catch restores DBSynch and detaches unsaved child links from
                // both collections.
                _repository.UnitofWork.Save();
                entity.UpdateDBCopy();
            }
            catch
            {
                // Restore the snapshot from before the change.
                entity.DBSynch = orgDBCopy;
                // New role rights (Id 0) that already carry a RoleId lose their Role reference
                // after the failure; RoleId itself is kept.
                entity.RoleRights.Where(t => t.Id == 0 && t.RoleId > 0).ToList().ForEach(t => t.Role = null);
                // The same rule applies to new role users. Links with a nonzero Id are left
                // untouched.
                entity.RoleUsers.Where(t => t.Id == 0 && t.RoleId > 0).ToList().ForEach(t => t.Role = null);
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public Role Modify(Role entity)
        {
            // Same Id rule, with no DBSynch handling.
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
        public void Delete(Role entity)
        {
            // Saved immediately.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public Role Add(Role entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Role ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
