/*
 * Seeds two users, two rights and one role that ties the clerk to the payments right only, then
 * asks the permission service about each right. The checks show a right is held only through a
 * role's user and right links, that the name matches regardless of case and outer spaces, and that
 * the overload taking a user id answers for that user, not for the one given to Init.
 */
using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel with each other.
    /// </summary>
    [Collection("ServiceLocator")]
    public class PermissionTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        [Fact]
        public void DoesHavePermission_OnlyThroughARoleThatHoldsTheRight()
        {
            long clerk, visitor;
            using (var context = _db.Context())
            {
                var clerkUser = new User { UserName = "clerk", Active = true, CreateDate = DateTime.Now };
                var visitorUser = new User { UserName = "visitor", Active = true, CreateDate = DateTime.Now };
                var payments = new Right { RightName = "PaymentsWorkspace", CreateDate = DateTime.Now };
                context.Users.Add(clerkUser);
                context.Users.Add(visitorUser);
                context.Rights.Add(payments);
                // A right no role holds, so the check on it tests a missing grant rather than an
                // unknown name.
                context.Rights.Add(new Right { RightName = "ExcusalsWorkspace", CreateDate = DateTime.Now });
                // Saved first so the link rows below copy the stored ids of the clerk and the
                // payments right.
                context.Save();
                var role = new Role { RoleName = "Cashier", Active = true, CreateDate = DateTime.Now };
                role.RoleUsers.Add(new RoleUser { UserId = clerkUser.Id, CreateDate = DateTime.Now });
                role.RoleRights.Add(new RoleRight { RightId = payments.Id, CreateDate = DateTime.Now });
                context.Roles.Add(role);
                context.Save();
                // Ids are copied out because the context is disposed before the service runs.
                clerk = clerkUser.Id;
                visitor = visitorUser.Id;
            }

            var permissions = _db.Resolve<IPermissionService>();
            permissions.Init(clerk);
            Assert.True(permissions.DoesHavePermission(RightConstants.PaymentsWorkspace));
            Assert.True(permissions.DoesHavePermission(" paymentsworkspace "));
            Assert.False(permissions.DoesHavePermission(RightConstants.ExcusalsWorkspace));
            // False here because the visitor has no role; for the clerk the same name passes.
            Assert.False(permissions.DoesHavePermission("PaymentsWorkspace", visitor));
        }
    }
}
