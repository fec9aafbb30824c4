/*
 * Wraps a PanelJuror repository with reads and writes, and each write is followed by
 * UnitofWork.Save. Init stores the logged-in user id and also passes it to the repository.
 * GetAllAndUpdateDBCopy calls UpdateDBCopy on every loaded entity. ModifyAndUpdateDBCopy adds or
 * modifies by Id, saves, calls UpdateDBCopy, and puts DBSynch back if that fails.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class PanelJurorService : IPanelJurorService
	{
		private IPanelJurorRepository _repository;
		private long _loggedinUserId;
		public PanelJurorService(IPanelJurorRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<PanelJuror> GetAll()
		{
			return _repository.GetAll();
		}
		public List<PanelJuror> GetAllAndUpdateDBCopy()
		{
			List<PanelJuror> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public PanelJuror ModifyAndUpdateDBCopy(PanelJuror entity)
		{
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
				// Set to null if DBSynch was null before the call, because the copy used ?., and
				// the exception is then rethrown unchanged.
				entity.DBSynch = oldValues;
                
                throw;
			}
			return entity;
		}
		public PanelJuror Modify(PanelJuror entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(PanelJuror entity)
		{
            // Save follows at once, so every Delete call is followed by its own Save.
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public PanelJuror Add(PanelJuror entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public PanelJuror ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
