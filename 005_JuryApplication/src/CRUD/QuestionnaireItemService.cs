using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class QuestionnaireItemService : IQuestionnaireItemService
    {
        private IQuestionnaireItemRepository _repository;
        private long _loggedinUserId;

        public QuestionnaireItemService(IQuestionnaireItemRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<QuestionnaireItem> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<QuestionnaireItem> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public QuestionnaireItem ModifyAndUpdateDBCopy(QuestionnaireItem entity)
        {
            // Snapshot taken before the change. It stays null when the entity has no DBSynch yet.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means the item has not been stored, so it is added; otherwise it is
            // modified.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            // Only Save and the copy refresh are guarded. A throw from Add or Modify leaves
            // DBSynch unchanged.
            try
            {
                _repository.UnitofWork.Save();
                // Refreshed only once Save has succeeded, so the copy matches what was written.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Put back the pre-save snapshot and rethrow. The entity's own edited values are
                // kept.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public QuestionnaireItem Modify(QuestionnaireItem entity)
        {
            // Unlike ModifyAndUpdateDBCopy, this leaves DBSynch as it is.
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
        public void Delete(QuestionnaireItem entity)
        {
            // Saved at once, so each delete is committed on its own.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public QuestionnaireItem Add(QuestionnaireItem entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public QuestionnaireItem ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
