/*
 * Panel status service that forwards reads to its repository and commits every Add, Modify and
 * Delete immediately with UnitofWork.Save. Init hands the user id to the repository as well.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
	#region PanelStatus
	public class PanelStatusService:IPanelStatusService
	{
		private IPanelStatusRepository _repository;
		private long _loggedinUserId;
		
		public PanelStatusService(IPanelStatusRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PanelStatus> GetAll()
		{
			return _repository.GetAll();
		}
		/// <summary>
		/// Refreshes each loaded status's stored copy so that it matches what was just read.
		/// </summary>
		public List<PanelStatus> GetAllAndUpdateDBCopy()
		{
			List<PanelStatus> PanelStatus = _repository.GetAll();
			PanelStatus.ForEach(t => t.UpdateDBCopy());
			return PanelStatus;
		}

		public PanelStatus ModifyAndUpdateDBCopy(PanelStatus entity)		
		{	
			var tempDBSynch = entity.DBSynch?.Copy();
			// Id 0 means the entity is not yet stored, so it is added; a nonzero id such as 5 is
			// modified.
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
				// Puts back the pre-save snapshot so a failed save leaves DBSynch as it was, then
				// rethrows.
				entity.DBSynch = tempDBSynch;
				throw;
			}
			return entity;		
		}

		public PanelStatus Modify(PanelStatus entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PanelStatus entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public PanelStatus Add(PanelStatus entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PanelStatus ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
