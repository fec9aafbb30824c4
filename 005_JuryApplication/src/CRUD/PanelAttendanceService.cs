/*
 * Provides PanelAttendance CRUD over an injected repository and commits each write with
 * UnitofWork.Save. ModifyAndUpdateDBCopy adds an entity with Id 0 and modifies any other, saves,
 * then calls UpdateDBCopy. On failure, it restores the earlier DBSynch and clears the
 * PanelAttendance reference on new PanelAttendanceJurors before rethrowing.
 */
using System.Linq;
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class PanelAttendanceService : IPanelAttendanceService
	{
		private IPanelAttendanceRepository _repository;
		private long _loggedinUserId;
		public PanelAttendanceService(IPanelAttendanceRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<PanelAttendance> GetAll()
		{
			return _repository.GetAll();
		}
		public List<PanelAttendance> GetAllAndUpdateDBCopy()
		{
			List<PanelAttendance> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public PanelAttendance ModifyAndUpdateDBCopy(PanelAttendance entity)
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
				entity.DBSynch = oldValues;
				// Only children with Id 0 and a PanelAttendanceId above 0 are cleared: one with Id
				// 0 and PanelAttendanceId 5 loses its PanelAttendance reference, while one with Id
				// 9 keeps it. ToList fixes the set before the loop.
				foreach (var itemPanelAttendanceJurors in entity.PanelAttendanceJurors.Where(t => t.Id == 0 && t.PanelAttendanceId > 0).ToList())
				{
					itemPanelAttendanceJurors.PanelAttendance = null;
				}
				
				throw;
			}
			return entity;
		}
		public PanelAttendance Modify(PanelAttendance entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(PanelAttendance entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public PanelAttendance Add(PanelAttendance entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public PanelAttendance ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
