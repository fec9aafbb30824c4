/*
 * Pool juror status CRUD over a repository. Reads pass through, and Add, Modify and Delete each
 * save at once. ModifyAndUpdateDBCopy adds or modifies by id and keeps DBSynch in step, refreshing
 * it after a save or restoring the earlier snapshot when the save throws.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
	#region PoolJurorStatus
	public class PoolJurorStatusService:IPoolJurorStatusService
	{
		private IPoolJurorStatusRepository _repository;
		private long _loggedinUserId;
		
		public PoolJurorStatusService(IPoolJurorStatusRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PoolJurorStatus> GetAll()
		{
			return _repository.GetAll();
		}
		public List<PoolJurorStatus> GetAllAndUpdateDBCopy()
		{
			List<PoolJurorStatus> PoolJurorStatus = _repository.GetAll();
			// Refreshes the copy of every loaded status.
			PoolJurorStatus.ForEach(t => t.UpdateDBCopy());
			return PoolJurorStatus;
		}

		public PoolJurorStatus ModifyAndUpdateDBCopy(PoolJurorStatus entity)		
		{	
			var tempDBSynch = entity.DBSynch?.Copy();
			// An Id of 0 means the status is unsaved, so it is added; an Id such as 2 is modified.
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
				// Undoes DBSynch changes from the failed attempt before rethrowing.
				entity.DBSynch = tempDBSynch;
				throw;
			}
			return entity;		
		}

		public PoolJurorStatus Modify(PoolJurorStatus entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PoolJurorStatus entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public PoolJurorStatus Add(PoolJurorStatus entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PoolJurorStatus ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
