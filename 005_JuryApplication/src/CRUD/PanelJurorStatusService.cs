/*
 * Gives CRUD access to PanelJurorStatus entities through an injected repository and ends every
 * add, modify or delete with a save through its unit of work. Init stores the logged-in user id on
 * the service and on the repository. ModifyAndUpdateDBCopy treats Id 0 as new, saves, then calls
 * UpdateDBCopy, and it restores the old DBSynch and rethrows if saving fails.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class PanelJurorStatusService : IPanelJurorStatusService
	{
		private IPanelJurorStatusRepository _repository;
		private long _loggedinUserId;
		public PanelJurorStatusService(IPanelJurorStatusRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<PanelJurorStatus> GetAll()
		{
			return _repository.GetAll();
		}
		public List<PanelJurorStatus> GetAllAndUpdateDBCopy()
		{
			List<PanelJurorStatus> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public PanelJurorStatus ModifyAndUpdateDBCopy(PanelJurorStatus entity)
		{
			// The snapshot is taken before Add or Modify, for example before a PanelJurorStatus
			// with Id 3 is modified, so that the catch can restore it.
			var oldValues = entity.DBSynch?.Copy();
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			try
			{
				_repository.UnitofWork.Save();
				
				entity.UpdateDBCopy();
			}
			catch
			{
				entity.DBSynch = oldValues;
                
                throw;
			}
			return entity;
		}
		public PanelJurorStatus Modify(PanelJurorStatus entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(PanelJurorStatus entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public PanelJurorStatus Add(PanelJurorStatus entity)
		{
			// Returns the same instance it was given, after Save.
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public PanelJurorStatus ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
