/*
 * Handles court rooms through a repository and saves the unit of work right after each write, so
 * every write call is its own commit. Init sends the user id to the repository, and the read
 * methods just pass through. ModifyAndUpdateDBCopy saves and then refreshes the entity's DB copy,
 * restoring the copy taken before the write if either step throws.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
    public class CourtRoomService : ICourtRoomService
    {
        private ICourtRoomRepository _repository;
        private long _loggedinUserId;
            
        public CourtRoomService(ICourtRoomRepository repository)
        {
            _repository = repository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _repository.Init(loggedinUserId);
        }

        public List<CourtRoom> GetAll()
        {
            return _repository.GetAll();
        }

        /// <summary>
        /// UpdateDBCopy runs on every court room returned by the repository before the list is
        /// handed back; an empty list is returned as is.
        /// </summary>
        public List<CourtRoom> GetAllAndUpdateDBCopy()
        {
            List<CourtRoom> list = _repository.GetAll();
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        public CourtRoom ModifyAndUpdateDBCopy(CourtRoom entity)
        {
            
            // The DB copy is duplicated with Copy() before any write, giving the catch block
            // something to restore; with a null DBSynch the snapshot is null.
            CourtRoom previousDBCopy = entity.DBSynch == null ? null : entity.DBSynch.Copy();
        
            // Id 0 selects Add for a court room not yet stored, and any other Id selects Modify;
            // both run before the try, so their exceptions bypass the restore.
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
                // On failure of Save or UpdateDBCopy, DBSynch returns to its earlier value and the
                // same exception is rethrown.
                entity.DBSynch = previousDBCopy;  
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Identical add-or-modify rule, minus the DB copy handling.
        /// </summary>
        public CourtRoom Modify(CourtRoom entity)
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

        /// <summary>
        /// Delete saves on its own, so it is one commit per call.
        /// </summary>
        public void Delete(CourtRoom entity)
        {
            _repository.Delete(entity);
            _repository.UnitofWork.Save();
        }

        public CourtRoom Add(CourtRoom entity)
        {
            _repository.Add(entity);
            _repository.UnitofWork.Save();
            return entity;
        }

        public CourtRoom ById(long Id)
        {
            return _repository.ById(Id);
        }
        
    }
}
