using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Jury.Application.CRUD
{
    public class ReportService : IReportService
    {
        private IReportRepository _repository;
        private long _loggedinUserId;

        public ReportService(IReportRepository repository)
        {
            this._repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            this._repository.Init(loggedinUserId);
        }

        public List<Report> GetAll()
        {
            return _repository.GetAll();
        }

        ///<summary>
        ///Gets all rows and then updates the DBSynch property via Entity.UpdateDBCopy()
        ///</summary>
        public List<Report> GetAllAndUpdateDBCopy()
        {
            var items = _repository.GetAll();
            items.ForEach(t => t.UpdateDBCopy());
            return items;
        }

        ///<summary>
        ///Gets the entity and updates the DBSynch property via Entity.UpdateDBCopy() in case of error reset DBSynch property to old ent
        ///</summary>
        public Report ModifyAndUpdateDBCopy(Report entity)
        {
            // Snapshot taken before Add or Modify. It is null when DBSynch is null.
            var orgDBCopy = entity.DBSynch?.Copy();
            // An Id of 0 means a new report, which is added; a nonzero Id is modified.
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
                // If Save throws, the catch restores DBSynch and detaches unsaved parameters.
                _repository.UnitofWork.Save();
                // Runs only once Save has succeeded.
                entity.UpdateDBCopy();
            }
            catch
            {
                // Restore the snapshot from before the change.
                entity.DBSynch = orgDBCopy;
                // New parameters (Id 0) that carry a stored ReportId have their Report reference
                // cleared after the failure. Only the reference becomes null; ReportId stays set.
                // Parameters that are already stored are left alone.
                entity.ReportParameters.Where(t => t.Id == 0 && t.ReportId > 0).ToList().ForEach(t => t.Report = null);
                throw;
            }
            return entity;
        }

        ///<summary>
        ///Modifies an object and saves it to the DB
        ///<summary>
        public Report Modify(Report entity)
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
        public void Delete(Report entity)
        {
            // Saved immediately, so the delete is committed by this call.
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        ///<summary>
        ///Adds an object and saves it to the DB
        ///<summary>
        public Report Add(Report entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Report ById(long Id)
        {
            return _repository.ById(Id);
        }
    }
}
