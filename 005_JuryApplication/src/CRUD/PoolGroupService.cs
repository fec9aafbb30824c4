/*
 * Pool group CRUD: lookups go straight to the repository, and each write is saved right away,
 * giving one commit per call.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
	#region PoolGroup
	public class PoolGroupService:IPoolGroupService
	{
		private IPoolGroupRepository _repository;
		private long _loggedinUserId;
		
		public PoolGroupService(IPoolGroupRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PoolGroup> GetAll()
		{
			return _repository.GetAll();
		}
		public List<PoolGroup> GetAllAndUpdateDBCopy()
		{
			List<PoolGroup> PoolGroups = _repository.GetAll();
			PoolGroups.ForEach(t => t.UpdateDBCopy());
			return PoolGroups;
		}

		/// <summary>
		/// Adds or modifies by id while keeping DBSynch in step: it is refreshed after success and
		/// restored from the snapshot on failure.
		/// </summary>
		public PoolGroup ModifyAndUpdateDBCopy(PoolGroup entity)		
		{	
			// A null DBSynch gives a null snapshot, and a failure restores null.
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
				throw;
			}
			return entity;		
		}

		public PoolGroup Modify(PoolGroup entity)
		{	
			// Id 0 is added and any other id, such as 15, is modified; the save follows either
			// way.
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		/// <summary>
		/// Removes and commits in one step, with no DBSynch handling.
		/// </summary>
		public void Delete(PoolGroup entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public PoolGroup Add(PoolGroup entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PoolGroup ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
