/*
 * Panel type CRUD over a repository: lookups pass straight through, and each write is followed by
 * a save on the repository's unit of work, so every call is its own commit.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
	#region PanelType
	public class PanelTypeService:IPanelTypeService
	{
		private IPanelTypeRepository _repository;
		private long _loggedinUserId;
		
		public PanelTypeService(IPanelTypeRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PanelType> GetAll()
		{
			return _repository.GetAll();
		}
		public List<PanelType> GetAllAndUpdateDBCopy()
		{
			List<PanelType> PanelTypes = _repository.GetAll();
			PanelTypes.ForEach(t => t.UpdateDBCopy());
			return PanelTypes;
		}

		/// <summary>
		/// Unlike Modify, this keeps DBSynch in step: it is refreshed after a good save and
		/// restored from the snapshot after a failed one.
		/// </summary>
		public PanelType ModifyAndUpdateDBCopy(PanelType entity)		
		{	
			// When DBSynch is null, the snapshot is null and a failure restores null.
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

		public PanelType Modify(PanelType entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PanelType entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		/// <summary>
		/// Always adds, whatever the id; Modify is the call that chooses between add and modify.
		/// </summary>
		public PanelType Add(PanelType entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PanelType ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
