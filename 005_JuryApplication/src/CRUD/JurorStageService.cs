/*
 * Provides add, modify, delete and lookup calls for JurorStage entities by delegating to an
 * injected repository, and each write is followed by UnitofWork.Save. Init keeps the logged-in
 * user id and passes it to the repository. The DBCopy methods call UpdateDBCopy on loaded entities
 * or on a saved one, and they keep DBSynch as it was when a save fails.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class JurorStageService : IJurorStageService
	{
		private IJurorStageRepository _repository;
		private long _loggedinUserId;
		public JurorStageService(IJurorStageRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<JurorStage> GetAll()
		{
			return _repository.GetAll();
		}
		public List<JurorStage> GetAllAndUpdateDBCopy()
		{
			List<JurorStage> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public JurorStage ModifyAndUpdateDBCopy(JurorStage entity)
		{
			var oldValues = entity.DBSynch?.Copy();
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			try
			{
				// UpdateDBCopy sits inside the try, so an exception from it also restores DBSynch.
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
		public JurorStage Modify(JurorStage entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(JurorStage entity)
		{
            // Unlike the DBCopy methods, nothing is restored here if the following Save throws.
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public JurorStage Add(JurorStage entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public JurorStage ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
