/*
 * Pool service over a repository, with each write committed at once. ModifyAndUpdateDBCopy adds or
 * modifies by id, saves, and refreshes the stored copy. A failed save restores the earlier DBSynch
 * and clears the Pool reference on new attendances, groups and jurors before rethrowing.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Linq;

namespace Jury.Application.CRUD
{
	#region Pool
	public class PoolService:IPoolService
	{
		private IPoolRepository _repository;
		private long _loggedinUserId;
		
		public PoolService(IPoolRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<Pool> GetAll()
		{
			return _repository.GetAll();
		}
		public List<Pool> GetAllAndUpdateDBCopy()
		{
			List<Pool> Pools = _repository.GetAll();
			Pools.ForEach(t => t.UpdateDBCopy());
			return Pools;
		}

		public Pool ModifyAndUpdateDBCopy(Pool entity)		
		{	
			// Snapshot taken before the write so the catch can restore it.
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
				// All three child lists are handled alike: a new child (Id 0) with PoolId 6 loses
				// its Pool reference, while one with PoolId 0 or one already saved keeps it.
				entity.PoolAttendances.Where(t => t.Id == 0 && t.PoolId > 0 ).ToList().ForEach(t=>t.Pool=null);
			entity.PoolGroups.Where(t => t.Id == 0 && t.PoolId > 0 ).ToList().ForEach(t=>t.Pool=null);
			entity.PoolJurors.Where(t => t.Id == 0 && t.PoolId > 0 ).ToList().ForEach(t=>t.Pool=null);
				throw;
			}
			return entity;		
		}

		public Pool Modify(Pool entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		/// <summary>
		/// Deletes and commits at once.
		/// </summary>
		public void Delete(Pool entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public Pool Add(Pool entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public Pool ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
