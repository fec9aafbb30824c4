/*
 * Random contract: Init with the user id, and GetSeeds returning a Seeds value.
 */
using Jury.Domain.Entities;

namespace Jury.Application.Custom
{
    public interface IRandomService
    {
        void Init(long loggedinUserId);

        Seeds GetSeeds();
    }
}
