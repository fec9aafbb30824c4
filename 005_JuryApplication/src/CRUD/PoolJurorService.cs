/*
 * Pool juror service that passes reads to its repository and saves on the unit of work right after
 * every write. Init gives the repository the same user id.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
	#region PoolJuror
	public class PoolJurorService:IPoolJurorService
	{
		private IPoolJurorRepository _repository;
		private long _loggedinUserId;
		
		public PoolJurorService(IPoolJurorRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PoolJuror> GetAll()
		{
			return _repository.GetAll();
		}
		/// <summary>
		/// Calls UpdateDBCopy on each loaded juror so that its copy reflects the read.
		/// </summary>
		public List<PoolJuror> GetAllAndUpdateDBCopy()
		{
			List<PoolJuror> PoolJurors = _repository.GetAll();
			PoolJurors.ForEach(t => t.UpdateDBCopy());
			return PoolJurors;
		}

		public PoolJuror ModifyAndUpdateDBCopy(PoolJuror entity)		
		{	
			// Kept so that a failed save can put DBSynch back.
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
				// Restores the snapshot, then rethrows the original exception.
				entity.DBSynch = tempDBSynch;
				throw;
			}
			return entity;		
		}

		/// <summary>
		/// Plain save with no DBSynch snapshot or refresh.
		/// </summary>
		public PoolJuror Modify(PoolJuror entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PoolJuror entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		/// <summary>
		/// Always adds, even when Id is nonzero.
		/// </summary>
		public PoolJuror Add(PoolJuror entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PoolJuror ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
