/*
 * Offers CRUD calls on Note entities through an injected repository and ends every write with a
 * save through the repository's unit of work. Init stores the logged-in user id and forwards it to
 * the repository. ModifyAndUpdateDBCopy chooses add for Id 0 and modify otherwise, calls
 * UpdateDBCopy after saving, and restores DBSynch if either step throws.
 */
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class NoteService : INoteService
	{
		private INoteRepository _repository;
		private long _loggedinUserId;
		public NoteService(INoteRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<Note> GetAll()
		{
			return _repository.GetAll();
		}
		public List<Note> GetAllAndUpdateDBCopy()
		{
			List<Note> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public Note ModifyAndUpdateDBCopy(Note entity)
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
				// Restores the DBSynch copy taken before the call and rethrows with the original
				// stack trace.
				entity.DBSynch = oldValues;
                
                throw;
			}
			return entity;
		}
		public Note Modify(Note entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(Note entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public Note Add(Note entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		/// <summary>
		/// Returns whatever the repository yields for this id, with no UpdateDBCopy call.
		/// </summary>
		public Note ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
