using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class QuestionnaireResponseService : IQuestionnaireResponseService
    {
        private IQuestionnaireResponseRepository _repository;
        private long _loggedinUserId;

        public QuestionnaireResponseService(IQuestionnaireResponseRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<QuestionnaireResponse> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<QuestionnaireResponse> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public QuestionnaireResponse ModifyAndUpdateDBCopy(QuestionnaireResponse entity)
        {
            // Snapshot of the last saved state, taken before the change so it can be restored if
            // the save fails. It is null when DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 marks a new response, which is added; a nonzero Id is modified.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            // Add and Modify sit outside the try, so a failure there needs no restore.
            try
            {
                _repository.UnitofWork.Save();
                // Refreshed only after a successful Save, so DBSynch mirrors the stored row.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Restore the earlier snapshot, then rethrow so the caller sees the save failure.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public QuestionnaireResponse Modify(QuestionnaireResponse entity)
        {
            // Same Id rule as above, but with no DBSynch bookkeeping.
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
        public void Delete(QuestionnaireResponse entity)
        {
            // Each call saves at once, so nothing waits for a later Save.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public QuestionnaireResponse Add(QuestionnaireResponse entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public QuestionnaireResponse ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
