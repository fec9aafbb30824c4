/*
 * Permission checks by string name, with or without a login id, or by RightConstants value, each
 * answering bool; Init takes the user id.
 */
using Jury.Domain.Entities;

namespace Jury.Application.Custom
{
    public interface IPermissionService
    {
        bool DoesHavePermission(string permission, long Login);
        bool DoesHavePermission(string permission);
        bool DoesHavePermission(RightConstants permission);

        void Init(long loggedinUserId);
    }
}
