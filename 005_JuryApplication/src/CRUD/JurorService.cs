/*
 * Exposes Juror reads and writes over an injected repository and saves each change through the
 * repository's unit of work. ModifyAndUpdateDBCopy adds the entity when its Id is 0 and modifies
 * it otherwise, then saves and calls UpdateDBCopy. If that fails, it restores the earlier DBSynch
 * and clears the Juror reference on new child documents, histories and notes before rethrowing.
 */
using System.Linq;
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using System.Collections.Generic;
namespace Jury.Application.CRUD
{
	public class JurorService : IJurorService
	{
		private IJurorRepository _repository;
		private long _loggedinUserId;
		public JurorService(IJurorRepository repository)
		{
			_repository = repository;
		}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			this._repository.Init(loggedinUserId);
		}
		public List<Juror> GetAll()
		{
			return _repository.GetAll();
		}
		public List<Juror> GetAllAndUpdateDBCopy()
		{
			List<Juror> result = _repository.GetAll();
			result.ForEach(t => t.UpdateDBCopy());
			return result;
		}
		public Juror ModifyAndUpdateDBCopy(Juror entity)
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
				entity.DBSynch = oldValues;
				// Only children with Id 0 and a JurorId above 0 are changed: a document with Id 0
				// and JurorId 7 loses its Juror reference, while one with Id 12 keeps it. ToList
				// makes the loop run over a snapshot.
				foreach (var itemDocuments in entity.Documents.Where(t => t.Id == 0 && t.JurorId > 0).ToList())
				{
					itemDocuments.Juror = null;
				}
				
				foreach (var itemHistories in entity.Histories.Where(t => t.Id == 0 && t.JurorId > 0).ToList())
				{
					itemHistories.Juror = null;
				}
				
				foreach (var itemNotes in entity.Notes.Where(t => t.Id == 0 && t.JurorId > 0).ToList())
				{
					itemNotes.Juror = null;
				}
				
				throw;
			}
			return entity;
		}
		public Juror Modify(Juror entity)
		{
			if (entity.Id == 0) _repository.Add(entity);
			else _repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public void Delete(Juror entity)
		{
            _repository.Delete(entity);
			_repository.UnitofWork.Save();
		}
		public Juror Add(Juror entity)
		{
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		public Juror ById(long Id)
		{
			return _repository.ById(Id);
		}
	}
}
