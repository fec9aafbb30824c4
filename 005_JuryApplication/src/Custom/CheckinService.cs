/*
 * Keeps the logged-in user's id for check-in work and hands it to the check-in repository. Init
 * must be called after construction so that the repository is set up for that user.
 */
using Jury.Domain.Repositories;
using Jury.Application.ImageServiceProxy;
using NCOALookup;

namespace Jury.Application.Custom
{
    public class CheckinService : ICheckinService
    {
        ICheckinServiceRepository _checkinServiceRepository;
        long _loggedinUserId;

        public CheckinService(ICheckinServiceRepository checkinServiceRepository)
        {
            _checkinServiceRepository = checkinServiceRepository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _checkinServiceRepository.Init(loggedinUserId);
            
        }
    }
}
