using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class RoleRightService : IRoleRightService
    {
        private IRoleRightRepository _repository;
        private long _loggedinUserId;

        public RoleRightService(IRoleRightRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<RoleRight> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<RoleRight> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public RoleRight ModifyAndUpdateDBCopy(RoleRight entity)
        {
            // Snapshot taken before the change. It is null when DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means a new role-right link, which is added; a nonzero Id is modified.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            // Only Save and the copy refresh are guarded.
            try
            {
                _repository.UnitofWork.Save();
                // Refreshed only after Save succeeds, so the copy matches the stored row.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Restore the pre-save snapshot, then rethrow to the caller.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public RoleRight Modify(RoleRight entity)
        {
            // Same Id rule, but DBSynch is neither refreshed nor restored.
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
        public void Delete(RoleRight entity)
        {
            // Saved at once, so each delete is committed by itself.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public RoleRight Add(RoleRight entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public RoleRight ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
