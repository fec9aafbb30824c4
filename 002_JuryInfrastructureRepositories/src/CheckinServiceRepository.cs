/*
 * Repository shell for check-in service data that holds an IDBContext, returns it as the unit of
 * work and records the acting user id through Init, without offering any query or write methods.
 */
using Jury.Infrastructure;
using Jury.Domain.UnitofWork;
using Jury.Domain.Entities;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Repositories;

namespace Jury.Infrastructure.Repositories
{
    public class CheckinServiceRepository : ICheckinServiceRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Set by Init; nothing else in this class reads it.
        /// </summary>
        private long _loggedinUserId;

        public CheckinServiceRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public IUnitofWork UnitofWork
        {
            get
            {
                return _dbContext;
            }
        }

        public void Init(long loggedinUserId)
        {
            this._loggedinUserId = loggedinUserId;
        }
    }
}
