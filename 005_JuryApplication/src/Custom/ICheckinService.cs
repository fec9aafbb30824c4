/*
 * Check-in contract whose one member, Init, takes the logged-in user's id.
 */
namespace Jury.Application.Custom
{
    public interface ICheckinService
    {
        void Init(long loggedinUserId);
    }
}
