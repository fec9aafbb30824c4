/*
 * Wraps a JudgeUser repository with read, add, modify and delete calls, and each write ends with a
 * save through the repository's unit of work. Init stores the logged-in user id and hands it to
 * the repository. The DBCopy variants call UpdateDBCopy on entities after loading them or after a
 * successful save, and they put DBSynch back if the save fails.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class JudgeUserService : IJudgeUserService
	{
		private IJudgeUserRepository _repository;
		private long _loggedinUserId;
		public JudgeUserService(IJudgeUserRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<JudgeUser> GetAll()
		{
			return _repository.GetAll();
		}
		public List<JudgeUser> GetAllAndUpdateDBCopy()
		{
			List<JudgeUser> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public JudgeUser ModifyAndUpdateDBCopy(JudgeUser entity)
		{
			var oldValues = entity.DBSynch?.Copy();
			// An Id of 0 is treated as a new row and added, while any other Id, such as 42, goes
			// to Modify.
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			try
			{
				_repository.UnitofWork.Save();
				
				entity.UpdateDBCopy();
			}
			catch
			{
				// Puts back the DBSynch value copied before the call, which is null if it was
				// null, then rethrows with the stack trace intact.
				entity.DBSynch = oldValues;
                
                throw;
			}
			return entity;
		}
		public JudgeUser Modify(JudgeUser entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(JudgeUser entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public JudgeUser Add(JudgeUser entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public JudgeUser ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
