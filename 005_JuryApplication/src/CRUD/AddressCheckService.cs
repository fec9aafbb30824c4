/*
 * Wraps an address check repository so that each write is followed at once by a unit-of-work save,
 * making every public write call its own commit. Init passes the user id on to the repository, and
 * reads go straight through to it. ModifyAndUpdateDBCopy chooses between adding and modifying by
 * Id, saves, and then refreshes the entity's DB copy, putting the earlier copy back if that fails.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class AddressCheckService : IAddressCheckService
    {
        private IAddressCheckRepository _repository;
        private long _loggedinUserId;
            
        public AddressCheckService(IAddressCheckRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<AddressCheck> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Calls UpdateDBCopy on each item as it arrives from the repository, before the list is
        /// returned; an empty list comes back as it is.
        /// </summary>
        public List<AddressCheck> GetAllAndUpdateDBCopy()
        {
            List<AddressCheck> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public AddressCheck ModifyAndUpdateDBCopy(AddressCheck entity)
        {
            
            // The snapshot is the Copy() result, not the live reference, so the catch block can
            // put back the DB copy as it was; a null DBSynch gives a null snapshot, which is
            // restored as null.
            AddressCheck previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 marks an entity not yet stored, so it is added; any other Id is modified. Add
            // and Modify sit outside the try, so if they throw, no restore runs and DBSynch stays
            // untouched.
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
                // Whether Save or UpdateDBCopy threw, DBSynch returns to the snapshot, and the
                // bare throw passes on the original exception with its stack.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Makes the same add-or-modify choice by Id, but without DB copy handling: a failed Save
        /// simply propagates.
        /// </summary>
        public AddressCheck Modify(AddressCheck entity)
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

        public void Delete(AddressCheck entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        /// <summary>
        /// Saves at once and returns the same instance it was given.
        /// </summary>
        public AddressCheck Add(AddressCheck entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public AddressCheck ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
