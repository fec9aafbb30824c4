/*
 * Wraps an IUserRepository with user CRUD operations, each write saving through the repository's
 * UnitofWork before returning. Init records the logged-in user id and hands it to the repository.
 * ModifyAndUpdateDBCopy pairs a save with a refresh of the entity's DBSynch snapshot, and rolls
 * that snapshot back if the save throws.
 */
using System.Collections.Generic;
using System.Linq;

using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class UserService : IUserService
    {
        private IUserRepository _repository;
        private long _loggedinUserId;
        
        public UserService(IUserRepository repository)
        {
            _repository = repository;
        }
        public void Init(long loggedinUserId)
        {
           _loggedinUserId = loggedinUserId;
           _repository.Init(loggedinUserId);
        }
        
        public List<User> GetAll()
        {
            return _repository.GetAll();
        }
        public List<User> GetAllAndUpdateDBCopy()
        {
            var users = _repository.GetAll();
            users.ForEach(t => t.UpdateDBCopy());
            return users;
        }
        public User ModifyAndUpdateDBCopy(User entity)
        {
            // Snapshot taken before any change; it is null when DBSynch is null, so a failed save
            // then restores null.
            var oldObj = entity.DBSynch?.Copy();

            // Id 0 marks an unsaved user and goes to Add; any other Id, such as 42, goes to
            // Modify.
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
                // New preferences (Id 0) that already hold a UserId above 0 have their User
                // reference cleared before the exception is rethrown.
                entity.UserPreferences.Where(t => t.Id == 0 && t.UserId > 0).ToList().ForEach(t => t.User = null);
                throw;
            }
        }
      public User Modify(User entity)
        {
            if(entity.Id==0)
                _repository.Add(entity);
            else
                _repository.Modify(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public void Delete(User entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public User Add(User entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public User ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
