using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class LogonTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        private void AddUser(string userName, string password, bool active)
        {
            using (var context = _db.Context())
            {
                context.Users.Add(new User { UserName = userName, PasswordHash = password, FullName = userName + " Clerk", Active = active, CreateDate = DateTime.Now });
                context.Save();
            }
        }

        private JuryConnection Logon(string userName, string password)
        {
            var logon = _db.Resolve<ILogonService>();
            logon.Init(0, "");
            return logon.Logon(new JuryConnection { ConnectionKey = _db.Key, UserName = userName, Password = password });
        }

        [Fact]
        public void Logon_RightPasswordSignsInAndRecordsTheWorkstation()
        {
            AddUser("Clerk", "secret", true);

            var connection = Logon("clerk", "secret");

            Assert.True(connection.LoginAttempResult);
            Assert.Equal("Clerk Clerk", connection.UserName);
            using (var context = _db.Context())
            {
                Assert.Equal(context.Users.Single().Id, connection.UserID);
                var workstation = context.WorkStations.Single();
                Assert.True(workstation.LoggedOn);
                Assert.Equal("Clerk", workstation.ApplicationLoginUser);
            }
        }

        [Theory]
        [InlineData("clerk", "wrong", true)]
        [InlineData("nobody", "secret", true)]
        [InlineData("clerk", "secret", false)]
        public void Logon_WrongPasswordUnknownUserOrInactiveAccountIsRefused(string userName, string password, bool active)
        {
            AddUser("Clerk", "secret", active);

            Assert.False(Logon(userName, password).LoginAttempResult);
            using (var context = _db.Context())
            {
                Assert.Empty(context.WorkStations);
            }
        }
    }
}
