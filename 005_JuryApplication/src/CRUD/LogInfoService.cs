/*
 * Passes LogInfo reads and writes through to an injected repository and saves through its unit of
 * work after each add, modify or delete. Init sets the logged-in user id on the service and on the
 * repository. After a successful save, or after loading all rows, the DBCopy variants call
 * UpdateDBCopy on each entity.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class LogInfoService : ILogInfoService
	{
		private ILogInfoRepository _repository;
		private long _loggedinUserId;
		public LogInfoService(ILogInfoRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<LogInfo> GetAll()
		{
			return _repository.GetAll();
		}
		public List<LogInfo> GetAllAndUpdateDBCopy()
		{
			List<LogInfo> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public LogInfo ModifyAndUpdateDBCopy(LogInfo entity)
		{
			var oldValues = entity.DBSynch?.Copy();
			// An Id of 0, as on a new LogInfo, means add, and any nonzero Id means modify.
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			try
			{
				_repository.UnitofWork.Save();
				
				entity.UpdateDBCopy();
			}
			catch
			{
				entity.DBSynch = oldValues;
                
                throw;
			}
			return entity;
		}
		public LogInfo Modify(LogInfo entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			// Returns the same instance it was given, after Save.
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(LogInfo entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public LogInfo Add(LogInfo entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public LogInfo ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
