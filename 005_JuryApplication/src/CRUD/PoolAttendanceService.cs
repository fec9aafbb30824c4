/*
 * Pool attendance service over a repository, with every write saved at once. ModifyAndUpdateDBCopy
 * adds or modifies by id and refreshes the stored copy after saving. If saving throws, it restores
 * the earlier DBSynch and detaches new attendance jurors before rethrowing.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Linq;

namespace Jury.Application.CRUD
{
	#region PoolAttendance
	public class PoolAttendanceService:IPoolAttendanceService
	{
		private IPoolAttendanceRepository _repository;
		private long _loggedinUserId;
		
		public PoolAttendanceService(IPoolAttendanceRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PoolAttendance> GetAll()
		{
			return _repository.GetAll();
		}
		/// <summary>
		/// Refreshes each loaded attendance's copy to the state that was just read.
		/// </summary>
		public List<PoolAttendance> GetAllAndUpdateDBCopy()
		{
			List<PoolAttendance> PoolAttendances = _repository.GetAll();
			PoolAttendances.ForEach(t => t.UpdateDBCopy());
			return PoolAttendances;
		}

		public PoolAttendance ModifyAndUpdateDBCopy(PoolAttendance entity)		
		{	
			// Copied up front so the catch can restore the pre-save state.
			var tempDBSynch = entity.DBSynch?.Copy();
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			try
			{
				_repository.UnitofWork.Save();
				entity.UpdateDBCopy(); //for optimistic concurrency and to make sure dbcopy is last known DB copy.  
			}
			catch
			{
				entity.DBSynch = tempDBSynch;
				// Only new jurors (Id 0) with a key set are touched: PoolAttendanceId 4 clears
				// PoolAttendance, while PoolAttendanceId 0 leaves it.
				entity.PoolAttendanceJurors.Where(t => t.Id == 0 && t.PoolAttendanceId > 0 ).ToList().ForEach(t=>t.PoolAttendance=null);
				throw;
			}
			return entity;		
		}

		public PoolAttendance Modify(PoolAttendance entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PoolAttendance entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		/// <summary>
		/// Adds regardless of Id, unlike Modify.
		/// </summary>
		public PoolAttendance Add(PoolAttendance entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PoolAttendance ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
