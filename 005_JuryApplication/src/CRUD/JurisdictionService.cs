/*
 * Gives callers CRUD access to Jurisdiction rows through an injected repository, and every add,
 * modify or delete runs UnitofWork.Save before returning. Init records the logged-in user id and
 * forwards it to the repository. GetAllAndUpdateDBCopy and ModifyAndUpdateDBCopy also call
 * UpdateDBCopy on the entities they return.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class JurisdictionService : IJurisdictionService
	{
		private IJurisdictionRepository _repository;
		private long _loggedinUserId;
		public JurisdictionService(IJurisdictionRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<Jurisdiction> GetAll()
		{
			return _repository.GetAll();
		}
		public List<Jurisdiction> GetAllAndUpdateDBCopy()
		{
			List<Jurisdiction> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public Jurisdiction ModifyAndUpdateDBCopy(Jurisdiction entity)
		{
			// The copy is taken before the save so that a failed save can restore it, and the ?.
			// leaves oldValues null when DBSynch is null.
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
				entity.DBSynch = oldValues;
                
                throw;
			}
			return entity;
		}
		public Jurisdiction Modify(Jurisdiction entity)
		{
			// Uses the same rule as ModifyAndUpdateDBCopy, where Id 0 means add, but does no
			// DBSynch handling if Save throws.
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(Jurisdiction entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public Jurisdiction Add(Jurisdiction entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public Jurisdiction ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
