/*
 * Wraps an ILookupListRepository with list, lookup-by-id, add, modify and delete calls, and each
 * write is committed by UnitofWork.Save. Init records the logged-in user id and also hands it to
 * the repository. GetAllAndUpdateDBCopy calls UpdateDBCopy on every loaded LookupList, and
 * ModifyAndUpdateDBCopy does so for the saved one.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class LookupListService : ILookupListService
	{
		private ILookupListRepository _repository;
		private long _loggedinUserId;
		public LookupListService(ILookupListRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<LookupList> GetAll()
		{
			return _repository.GetAll();
		}
		public List<LookupList> GetAllAndUpdateDBCopy()
		{
			List<LookupList> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public LookupList ModifyAndUpdateDBCopy(LookupList entity)
		{
			// Taken before Add or Modify so that the catch can put this value back, and it is null
			// when DBSynch was null.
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
		public LookupList Modify(LookupList entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(LookupList entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public LookupList Add(LookupList entity)
		{
			// Add always adds, whatever the Id, unlike Modify, which branches on Id 0.
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public LookupList ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
