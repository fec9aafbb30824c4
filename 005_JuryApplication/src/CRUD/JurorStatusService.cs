/*
 * Manages JurorStatus entities as a thin layer over an injected repository: reads pass straight
 * through, and Add, Modify and Delete each call UnitofWork.Save before returning. Init stores the
 * logged-in user id and also initialises the repository with it. ModifyAndUpdateDBCopy picks add
 * or modify by Id, saves, and then calls UpdateDBCopy.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class JurorStatusService : IJurorStatusService
	{
		private IJurorStatusRepository _repository;
		private long _loggedinUserId;
		public JurorStatusService(IJurorStatusRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<JurorStatus> GetAll()
		{
			return _repository.GetAll();
		}
		public List<JurorStatus> GetAllAndUpdateDBCopy()
		{
			List<JurorStatus> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public JurorStatus ModifyAndUpdateDBCopy(JurorStatus entity)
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
				// On failure, the DBSynch copy taken before the call replaces the current one, and
				// the bare throw keeps the original exception and stack trace.
				entity.DBSynch = oldValues;
                
                throw;
			}
			return entity;
		}
		public JurorStatus Modify(JurorStatus entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(JurorStatus entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public JurorStatus Add(JurorStatus entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public JurorStatus ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
