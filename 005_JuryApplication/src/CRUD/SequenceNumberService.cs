using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class SequenceNumberService : ISequenceNumberService
    {
        private ISequenceNumberRepository _repository;
        private long _loggedinUserId;

        public SequenceNumberService(ISequenceNumberRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<SequenceNumber> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<SequenceNumber> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public SequenceNumber ModifyAndUpdateDBCopy(SequenceNumber entity)
        {
            // Snapshot taken before the change, for restoring if the save fails. It is null when
            // DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means a new sequence number, which is added; a nonzero Id is modified.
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
                // Refreshed only after Save succeeds, so DBSynch reflects the stored value.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Restore the earlier snapshot and rethrow. The entity keeps whatever values the
                // caller set.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public SequenceNumber Modify(SequenceNumber entity)
        {
            // Same Id rule, but DBSynch is not maintained here.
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
        public void Delete(SequenceNumber entity)
        {
            // Saved at once, so each delete is committed by itself.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public SequenceNumber Add(SequenceNumber entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public SequenceNumber ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
