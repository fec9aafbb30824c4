using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Jury.Application.CRUD
{
    public class QuestionnaireService : IQuestionnaireService
    {
        private IQuestionnaireRepository _repository;
        private long _loggedinUserId;

        public QuestionnaireService(IQuestionnaireRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<Questionnaire> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<Questionnaire> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public Questionnaire ModifyAndUpdateDBCopy(Questionnaire entity)
        {
            // Snapshot taken before Add or Modify. It is null when DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means a new questionnaire, which is added; a nonzero Id is modified.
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
                // If this throws, the catch below undoes the DBSynch change and detaches unsaved
                // child items.
                _repository.UnitofWork.Save();
                // Runs only after a successful Save.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Restore the pre-save snapshot so DBSynch keeps matching the last stored state.
                entity.DBSynch = orgDBCopy;
                // New items (Id 0) already pointing at a stored questionnaire (QuestionnaireId >
                // 0) get their Questionnaire reference cleared after the failure. Only the
                // reference is set to null; QuestionnaireId is kept. Items with a nonzero Id are
                // left alone.
                entity.QuestionnaireItems.Where(t => t.Id == 0 && t.QuestionnaireId > 0).ToList().ForEach(t => t.Questionnaire = null);
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public Questionnaire Modify(Questionnaire entity)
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
        public void Delete(Questionnaire entity)
        {
            // Saved at once, so the delete is committed by this call.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public Questionnaire Add(Questionnaire entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Questionnaire ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
