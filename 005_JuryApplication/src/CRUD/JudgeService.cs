/*
 * Wraps the judge repository so each add, modify or delete commits at once through the unit of
 * work. Init passes the user id to the repository. ModifyAndUpdateDBCopy saves a judge and
 * refreshes its DB copy; on failure it restores the copy taken before the write, clears the Judge
 * reference on unsaved judge-user links that already hold a judge id, and rethrows.
 */
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class JudgeService : IJudgeService
    {
        private IJudgeRepository _repository;
        private long _loggedinUserId;
            
        public JudgeService(IJudgeRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<Judge> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// Calls UpdateDBCopy on each loaded judge before the list is returned.
        /// </summary>
        public List<Judge> GetAllAndUpdateDBCopy()
        {
            List<Judge> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public Judge ModifyAndUpdateDBCopy(Judge entity)
        {
            
            // A Copy() snapshot is taken before the write so the catch can restore it; a null
            // DBSynch gives a null snapshot.
            Judge previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 is added as new and any other Id is modified; exceptions from these calls
            // bypass the catch.
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else {
                _repository.Modify(entity);
            }
            try 
            {
                _repository.UnitofWork.Save();
                entity.UpdateDBCopy();  
            }
            catch 
            {
                entity.DBSynch = previousDBCopy;  
                // Only JudgeUsers with Id 0 and a JudgeId above 0 have Judge set to null; for
                // example Id 0 with JudgeId 5 is cleared, while Id 0 with JudgeId 0 keeps its
                // Judge. ToList is needed so that List.ForEach can be used.
                entity.JudgeUsers.Where(t => t.Id == 0 && t.JudgeId > 0).ToList().ForEach(t => t.Judge = null);
                throw;
            }
            return entity;
        }
        /// <summary>
        /// The same add-or-modify choice, without snapshot or link cleanup.
        /// </summary>
        public Judge Modify(Judge entity)
        {
            if (entity.Id == 0)
            {
                _repository.Add(entity);
            }
            else {
                _repository.Modify(entity);
            }
            _repository.UnitofWork.Save();
            return entity;
        }

        public void Delete(Judge entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        /// <summary>
        /// Saves immediately and returns the instance that was passed in.
        /// </summary>
        public Judge Add(Judge entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public Judge ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
