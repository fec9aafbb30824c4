/*
 * Exposes panel reads and writes over a repository, with each write committed at once through its
 * unit of work. ModifyAndUpdateDBCopy adds or modifies the panel depending on its id, saves, and
 * then refreshes the entity's stored copy. If the save fails, it restores the earlier DBSynch and
 * unhooks new child rows before rethrowing.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Linq;

namespace Jury.Application.CRUD
{
	#region Panel
	public class PanelService:IPanelService
	{
		private IPanelRepository _repository;
		private long _loggedinUserId;
		
		public PanelService(IPanelRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<Panel> GetAll()
		{
			return _repository.GetAll();
		}
		public List<Panel> GetAllAndUpdateDBCopy()
		{
			List<Panel> Panels = _repository.GetAll();
			Panels.ForEach(t => t.UpdateDBCopy());
			return Panels;
		}

		public Panel ModifyAndUpdateDBCopy(Panel entity)		
		{	
			// Copied before the add or modify so that a failed save can restore it; a null DBSynch
			// stays null.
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
				// A new juror (Id 0) with PanelId 7 gets Panel set to null, while one with PanelId
				// 0 is left as it is; attendances on the next line follow the same rule.
				entity.PanelJurors.Where(t => t.Id == 0 && t.PanelId > 0 ).ToList().ForEach(t=>t.Panel=null);
			entity.PanelAttendances.Where(t => t.Id == 0 && t.PanelId > 0 ).ToList().ForEach(t=>t.Panel=null);
				throw;
			}
			return entity;		
		}

		public Panel Modify(Panel entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(Panel entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public Panel Add(Panel entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public Panel ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
