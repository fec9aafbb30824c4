/*
 * Contract whose only member is Init, taking the logged-in user's id.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
  public interface ICheckinServiceRepository
  {
    void Init(long loggedinUserId);
  }
}
