using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;

namespace Jury.Application.CRUD
{
    public class ReportParameterService : IReportParameterService
    {
        private IReportParameterRepository _repository;
        private long _loggedinUserId;

        public ReportParameterService(IReportParameterRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<ReportParameter> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<ReportParameter> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public ReportParameter ModifyAndUpdateDBCopy(ReportParameter entity)
        {
            // Snapshot taken before the change, for restoring if the save fails. It is null when
            // DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means not yet stored, so it is added; otherwise it is modified.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else
            {
                _repository.Modify(entity);
            };
            // Only Save and the copy refresh are guarded, so a failure in Add or Modify leaves
            // DBSynch untouched.
            try
            {
                _repository.UnitofWork.Save();
                // Refreshed only after Save succeeds.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Put back the old snapshot and rethrow. The entity keeps its edited fields.
                entity.DBSynch = orgDBCopy;
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public ReportParameter Modify(ReportParameter entity)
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
        public void Delete(ReportParameter entity)
        {
            // Saved at once, so each delete is written by itself.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public ReportParameter Add(ReportParameter entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public ReportParameter ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
