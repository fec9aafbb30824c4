/*
 * Wraps the repository for pool attendance juror records. Reads pass through, and writes commit at
 * once via the unit of work. ModifyAndUpdateDBCopy keeps the entity's DBSynch in step with
 * storage, refreshing it after a save and restoring the prior snapshot if the save throws.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
	#region PoolAttendanceJuror
	public class PoolAttendanceJurorService:IPoolAttendanceJurorService
	{
		private IPoolAttendanceJurorRepository _repository;
		private long _loggedinUserId;
		
		public PoolAttendanceJurorService(IPoolAttendanceJurorRepository repository)
		{
			_repository=repository;
		}
		
		/// <summary>
		/// Stores the user id and forwards it to the repository so that both hold the same value.
		/// </summary>
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PoolAttendanceJuror> GetAll()
		{
			return _repository.GetAll();
		}
		public List<PoolAttendanceJuror> GetAllAndUpdateDBCopy()
		{
			List<PoolAttendanceJuror> PoolAttendanceJurors = _repository.GetAll();
			PoolAttendanceJurors.ForEach(t => t.UpdateDBCopy());
			return PoolAttendanceJurors;
		}

		public PoolAttendanceJuror ModifyAndUpdateDBCopy(PoolAttendanceJuror entity)		
		{	
			var tempDBSynch = entity.DBSynch?.Copy();
			// A new record with Id 0 goes to Add; one with Id 8 goes to Modify.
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
				// Undoes any DBSynch change from the failed attempt; the original exception then
				// propagates.
				entity.DBSynch = tempDBSynch;
				throw;
			}
			return entity;		
		}

		public PoolAttendanceJuror Modify(PoolAttendanceJuror entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PoolAttendanceJuror entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public PoolAttendanceJuror Add(PoolAttendanceJuror entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PoolAttendanceJuror ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
